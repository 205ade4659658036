/*
 * Provides reads and writes for the [dbo].[tbl_tmpPendingMerge] table through one database wrapper
 * object. It builds SELECT, INSERT, UPDATE and DELETE text from column-name constants, binds typed
 * parameters, and maps results either to tbl_tmpPendingMergeRow objects or to an untyped
 * DataTable. Reads flow from CreateGetCommand through _db.ExecuteReader into MapRecords or
 * MapRecordsToDataTable, and both share one paging scheme driven by startIndex, length and a ref
 * totalRecordCount. Writes key rows by SpId plus MappingId, and Update(DataTable) replays a
 * DataTable's pending Added, Deleted and Modified rows through Insert, DeleteByPrimaryKey and
 * Update. Every placeholder and bound parameter derives from the same constant, and AddParameter
 * must know each name used.
 */
using System;
using System.Data;

namespace PelteMex.Data.CodeDB
{
    /// <summary>
    /// The class is abstract, so callers work through a derived class. Nearly every member is
    /// virtual, so a subclass can replace command building or mapping while keeping the paging and
    /// parameter rules below. An instance caches no rows: each call builds a fresh command and
    /// reads the database again.
    /// </summary>
    public abstract class tbl_tmpPendingMergeCollection_Base
    {
        /// <summary>
        /// These constants are the single spelling of each column. They name the SQL placeholders
        /// via CreateSqlParameterName, the parameters bound in AddParameter, the reader ordinals in
        /// MapRecords and the DataTable columns in CreateDataTable and MapRow. Changing one
        /// constant changes all four uses at once. The bracketed column names inside the SQL
        /// strings are typed out separately, so they must be changed by hand to stay in step.
        /// </summary>
        public const string SpIdColumnName = "SpId";
        /// <summary>
        /// SpId and MappingId together form the key. GetByPrimaryKey, the WHERE clause of Update
        /// and DeleteByPrimaryKey all match on both of them, and CreateDataTable marks both as
        /// non-null.
        /// </summary>
        public const string MappingIdColumnName = "MappingId";
        public const string SourcePathColumnName = "SourcePath";
        public const string SourceItemIdColumnName = "SourceItemId";
        public const string SourcePendingChangeIdColumnName = "SourcePendingChangeId";
        public const string TargetItemIdColumnName = "TargetItemId";
        public const string SourceBasePathColumnName = "SourceBasePath";
        public const string SourceMergeFromVersionColumnName = "SourceMergeFromVersion";
        public const string SourceMergeToVersionColumnName = "SourceMergeToVersion";
        public const string SourceRealMergeToVersionColumnName = "SourceRealMergeToVersion";
        public const string SourceLastMergedVersionColumnName = "SourceLastMergedVersion";
        public const string TargetLastMergedVersionColumnName = "TargetLastMergedVersion";
        public const string VersionPendedColumnName = "VersionPended";
        public const string TargetVersionToColumnName = "TargetVersionTo";
        public const string TargetDeletionIdColumnName = "TargetDeletionId";
        public const string SourceDeletionIdColumnName = "SourceDeletionId";
        public const string PendingCommandColumnName = "PendingCommand";
        public const string TargetChangesColumnName = "TargetChanges";
        /// <summary>
        /// LocalTargetChanges is the only integer column besides the two key columns that is read
        /// without a DBNull check and declared non-null in CreateDataTable. For that reason Insert
        /// and Update pass its value straight through, with no null flag.
        /// </summary>
        public const string LocalTargetChangesColumnName = "LocalTargetChanges";
        public const string RenameParentMappingIdColumnName = "RenameParentMappingId";
        public const string TargetServerItemColumnName = "TargetServerItem";
        public const string TargetSourceServerItemColumnName = "TargetSourceServerItem";
        public const string TargetLocalItemColumnName = "TargetLocalItem";
        public const string TargetSourceLocalItemColumnName = "TargetSourceLocalItem";
        public const string TargetRenameSourcePathColumnName = "TargetRenameSourcePath";
        public const string LimboPathColumnName = "LimboPath";
        public const string LockStatusColumnName = "LockStatus";
        /// <summary>
        /// The eight flag columns from WasForced through IsConflict have no null form in this code.
        /// MapRecords converts them without DBNull checks, Insert and Update always send a value,
        /// and CreateDataTable sets AllowDBNull to false for each.
        /// </summary>
        public const string WasForcedColumnName = "WasForced";
        public const string IsResolvedColumnName = "IsResolved";
        public const string IsUndeleteErrorColumnName = "IsUndeleteError";
        public const string IsBaselessColumnName = "IsBaseless";
        public const string IsUnmappedBranchColumnName = "IsUnmappedBranch";
        public const string IsLabelToEmptyColumnName = "IsLabelToEmpty";
        public const string IsRenameCalcWarningColumnName = "IsRenameCalcWarning";
        public const string IsConflictColumnName = "IsConflict";
        public const string DeletionRootItemIdColumnName = "DeletionRootItemId";
        public const string ConflictIdColumnName = "ConflictId";
        public const string SourceItemTypeColumnName = "SourceItemType";
        public const string SourceEncodingColumnName = "SourceEncoding";
        public const string SourceFileIdColumnName = "SourceFileId";
        /// <summary>
        /// The two file-length columns are the only 64-bit values. They are read with
        /// Convert.ToInt64, typed long in the DataTable and bound as DbType.Int64.
        /// </summary>
        public const string SourceFileLengthColumnName = "SourceFileLength";
        /// <summary>
        /// Hash-value columns carry raw bytes. They are cast directly to byte[] when read and bound
        /// as DbType.Binary. They are sent without any null-flag check, so whatever array the row
        /// holds is handed to the database wrapper as it is.
        /// </summary>
        public const string SourceHashValueColumnName = "SourceHashValue";
        public const string TargetItemTypeColumnName = "TargetItemType";
        public const string TargetEncodingColumnName = "TargetEncoding";
        public const string TargetFileIdColumnName = "TargetFileId";
        public const string TargetFileLengthColumnName = "TargetFileLength";
        public const string TargetHashValueColumnName = "TargetHashValue";
        public const string TargetTipServerItemColumnName = "TargetTipServerItem";
        public const string ExtensionColumnName = "Extension";
        public const string RootStateItemIdColumnName = "RootStateItemId";
        public const string RootRenameItemIdColumnName = "RootRenameItemId";
        
        /// <summary>
        /// The database wrapper is the only state, set once in the constructor. Every command is
        /// created and given parameters through it, and reads run through its ExecuteReader. Writes
        /// call ExecuteNonQuery on the command the wrapper produced.
        /// </summary>
        private TfsVersionControl _db;

        /// <summary>
        /// Stores the wrapper without checking it. A null is not noticed here; it only fails once a
        /// method first uses _db.
        /// </summary>
        public tbl_tmpPendingMergeCollection_Base(TfsVersionControl db)
        {
            _db = db;
        }

        /// <summary>
        /// Exposes the wrapper to derived classes, so overrides of the virtual command builders can
        /// create commands and parameter names the same way the base class does.
        /// </summary>
        protected TfsVersionControl Database
        {
            get { return _db; }
        }

        /// <summary>
        /// Returns every row of the table as row objects, with no filter and no ordering. The
        /// reader is opened and disposed inside MapRecords(IDbCommand). An empty table gives an
        /// empty array, not null.
        /// </summary>
        public virtual tbl_tmpPendingMergeRow[] GetAll()
        {
            return MapRecords(CreateGetAllCommand());
        }

        /// <summary>
        /// Runs the same query as GetAll, but loads the result into the DataTable shape from
        /// CreateDataTable. The rows arrive already accepted, so they start Unchanged, and
        /// Update(DataTable) ignores them until they are edited.
        /// </summary>
        public virtual DataTable GetAllAsDataTable()
        {
            return MapRecordsToDataTable(CreateGetAllCommand());
        }

        /// <summary>
        /// Overriding this one method changes what both GetAll and GetAllAsDataTable read.
        /// </summary>
        protected virtual IDbCommand CreateGetAllCommand()
        {
            // Passing null for both parts makes CreateGetCommand emit the bare SELECT, with no
            // WHERE and no ORDER BY clause.
            return CreateGetCommand(null, null);
        }

        /// <summary>
        /// Returns the first row that matches whereSql, or null when none match. Passing length 1
        /// with totalRecordCount -1 makes MapRecords stop after the first mapped row instead of
        /// reading the rest. No ORDER BY is sent, so which row counts as first is left to the
        /// database.
        /// </summary>
        public tbl_tmpPendingMergeRow GetRow(string whereSql)
        {
            // Any nonzero value tells MapRecords not to count the remaining rows. The value comes
            // back as -1 and is ignored here.
            int totalRecordCount = -1;
            tbl_tmpPendingMergeRow[] records = GetAsArray(whereSql, null, 0, 1, ref totalRecordCount);
            if (0 != records.Length) {
                return records[0];
            }
            // Null, rather than an empty object, is how callers learn that no row matched.
            return null;
        }

        /// <summary>
        /// Unpaged form. startIndex 0 with length Int32.MaxValue takes every row, and
        /// totalRecordCount -1 turns counting off, so the count is discarded.
        /// </summary>
        public tbl_tmpPendingMergeRow[] GetAsArray(string whereSql, string orderBySql)
        {
            int totalRecordCount = -1;
            return GetAsArray(whereSql, orderBySql, 0, Int32.MaxValue, ref totalRecordCount);
        }

        /// <summary>
        /// Paged read. whereSql and orderBySql go into CreateGetCommand as raw SQL text, and the
        /// reader is disposed when mapping finishes or throws. Rows before startIndex are read and
        /// skipped on the client rather than filtered by the database, so a large startIndex still
        /// reads all of those rows. Pass totalRecordCount as 0 to get back the total number of rows
        /// the query returned; any other value comes back as -1.
        /// </summary>
        public virtual tbl_tmpPendingMergeRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
        {
            // Builds and runs the command in one step. The reader it returns lives only for this
            // using block, so mapping must finish before the method returns.
            using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql))) {
                return MapRecords(reader, startIndex, length, ref totalRecordCount);
            }
        }

        /// <summary>
        /// DataTable counterpart of the unpaged GetAsArray. Here too counting is turned off with -1
        /// and the count is thrown away.
        /// </summary>
        public DataTable GetAsDataTable(string whereSql, string orderBySql)
        {
            int totalRecordCount = -1;
            return GetAsDataTable(whereSql, orderBySql, 0, Int32.MaxValue, ref totalRecordCount);
        }

        /// <summary>
        /// DataTable counterpart of the paged GetAsArray. It uses the same startIndex, length and
        /// totalRecordCount rules, which are applied in MapRecordsToDataTable.
        /// </summary>
        public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
        {
            using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql))) {
                return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
            }
        }

        /// <summary>
        /// Builds the single SELECT used by every read. whereSql and orderBySql are appended
        /// verbatim after WHERE and ORDER BY, so they must be valid SQL for this table. Any
        /// placeholders in them must be bound by the caller afterwards, as GetByPrimaryKey does.
        /// Example: whereSql "[IsConflict]=1" with orderBySql "[MappingId]" gives SELECT * FROM
        /// [dbo].[tbl_tmpPendingMerge] WHERE [IsConflict]=1 ORDER BY [MappingId].
        /// </summary>
        protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
        {
            // SELECT * returns the columns in table order. MapRecordsToDataTable depends on that
            // order because it loads values by position, while MapRecords looks columns up by
            // name.
            string sqlCmd = "SELECT * FROM [dbo].[tbl_tmpPendingMerge]";
            
            // Both null and zero-length text skip the clause. Text made only of spaces still
            // counts as present and is appended after WHERE.
            if (whereSql != null && 0 < whereSql.Length) {
                sqlCmd += " WHERE " + whereSql;
            }

            if (orderBySql != null && 0 < orderBySql.Length) {
                sqlCmd += " ORDER BY " + orderBySql;
            }

            // Only builds the command; nothing runs here, so callers can still attach parameters
            // before executing it.
            return _db.CreateCommand(sqlCmd);
        }

        /// <summary>
        /// Looks up one row by its two-part key, or returns null. The WHERE text holds only
        /// placeholders made from the key column names, and the values are bound afterwards under
        /// the same names, so the key values never become part of the SQL text. If several rows
        /// match, the first one returned is used.
        /// </summary>
        public virtual tbl_tmpPendingMergeRow GetByPrimaryKey(int spId, int mappingId)
        {
            string sqlCmd = "[SpId]=" + _db.CreateSqlParameterName(SpIdColumnName)+ " AND [MappingId]=" + _db.CreateSqlParameterName(MappingIdColumnName);

            // Reusing CreateGetCommand means an override of it also changes key lookups.
            IDbCommand cmd = CreateGetCommand(sqlCmd, null);
            AddParameter(cmd, SpIdColumnName, spId);
            AddParameter(cmd, MappingIdColumnName, mappingId);
            // MapRecords maps every matching row, even though only the first is used.
            tbl_tmpPendingMergeRow[] records = MapRecords(cmd);
            if (0 != records.Length) {
                return records[0];
            }
            return null;
        }
        
        /// <summary>
        /// Inserts one row with all 51 columns in a single statement. The column list, the
        /// placeholder list and the AddParameter calls follow the same order, so adding a column
        /// means extending all three and AddParameter's switch. Nullable value-type columns are
        /// sent as DBNull.Value when the row's matching Is...Null property is true. Strings and
        /// byte arrays are passed as they are.
        /// </summary>
        public virtual void Insert(tbl_tmpPendingMergeRow value)
        {
            string sqlCmd = "INSERT INTO [dbo].[tbl_tmpPendingMerge] ([SpId], [MappingId], [SourcePath], [SourceItemId], [SourcePendingChangeId], [TargetItemId], [SourceBasePath], [SourceMergeFromVersion], [SourceMergeToVersion], [SourceRealMergeToVersion], [SourceLastMergedVersion], [TargetLastMergedVersion], [VersionPended], [TargetVersionTo], [TargetDeletionId], [SourceDeletionId], [PendingCommand], [TargetChanges], [LocalTargetChanges], [RenameParentMappingId], [TargetServerItem], [TargetSourceServerItem], [TargetLocalItem], [TargetSourceLocalItem], [TargetRenameSourcePath], [LimboPath], [LockStatus], [WasForced], [IsResolved], [IsUndeleteError], [IsBaseless], [IsUnmappedBranch], [IsLabelToEmpty], [IsRenameCalcWarning], [IsConflict], [DeletionRootItemId], [ConflictId], [SourceItemType], [SourceEncoding], [SourceFileId], [SourceFileLength], [SourceHashValue], [TargetItemType], [TargetEncoding], [TargetFileId], [TargetFileLength], [TargetHashValue], [TargetTipServerItem], [Extension], [RootStateItemId], [RootRenameItemId]) VALUES (" + _db.CreateSqlParameterName(SpIdColumnName) + ", " + _db.CreateSqlParameterName(MappingIdColumnName) + ", " + _db.CreateSqlParameterName(SourcePathColumnName) + ", " + _db.CreateSqlParameterName(SourceItemIdColumnName) + ", " + _db.CreateSqlParameterName(SourcePendingChangeIdColumnName) + ", " + _db.CreateSqlParameterName(TargetItemIdColumnName) + ", " + _db.CreateSqlParameterName(SourceBasePathColumnName) + ", " + _db.CreateSqlParameterName(SourceMergeFromVersionColumnName) + ", " + _db.CreateSqlParameterName(SourceMergeToVersionColumnName) + ", " + _db.CreateSqlParameterName(SourceRealMergeToVersionColumnName) + ", " + _db.CreateSqlParameterName(SourceLastMergedVersionColumnName) + ", " + _db.CreateSqlParameterName(TargetLastMergedVersionColumnName) + ", " + _db.CreateSqlParameterName(VersionPendedColumnName) + ", " + _db.CreateSqlParameterName(TargetVersionToColumnName) + ", " + _db.CreateSqlParameterName(TargetDeletionIdColumnName) + ", " + _db.CreateSqlParameterName(SourceDeletionIdColumnName) + ", " + _db.CreateSqlParameterName(PendingCommandColumnName) + ", " + _db.CreateSqlParameterName(TargetChangesColumnName) + ", " + _db.CreateSqlParameterName(LocalTargetChangesColumnName) + ", " + _db.CreateSqlParameterName(RenameParentMappingIdColumnName) + ", " + _db.CreateSqlParameterName(TargetServerItemColumnName) + ", " + _db.CreateSqlParameterName(TargetSourceServerItemColumnName) + ", " + _db.CreateSqlParameterName(TargetLocalItemColumnName) + ", " + _db.CreateSqlParameterName(TargetSourceLocalItemColumnName) + ", " + _db.CreateSqlParameterName(TargetRenameSourcePathColumnName) + ", " + _db.CreateSqlParameterName(LimboPathColumnName) + ", " + _db.CreateSqlParameterName(LockStatusColumnName) + ", " + _db.CreateSqlParameterName(WasForcedColumnName) + ", " + _db.CreateSqlParameterName(IsResolvedColumnName) + ", " + _db.CreateSqlParameterName(IsUndeleteErrorColumnName) + ", " + _db.CreateSqlParameterName(IsBaselessColumnName) + ", " + _db.CreateSqlParameterName(IsUnmappedBranchColumnName) + ", " + _db.CreateSqlParameterName(IsLabelToEmptyColumnName) + ", " + _db.CreateSqlParameterName(IsRenameCalcWarningColumnName) + ", " + _db.CreateSqlParameterName(IsConflictColumnName) + ", " + _db.CreateSqlParameterName(DeletionRootItemIdColumnName) + ", " + _db.CreateSqlParameterName(ConflictIdColumnName) + ", " + _db.CreateSqlParameterName(SourceItemTypeColumnName) + ", " + _db.CreateSqlParameterName(SourceEncodingColumnName) + ", " + _db.CreateSqlParameterName(SourceFileIdColumnName) + ", " + _db.CreateSqlParameterName(SourceFileLengthColumnName) + ", " + _db.CreateSqlParameterName(SourceHashValueColumnName) + ", " + _db.CreateSqlParameterName(TargetItemTypeColumnName) + ", " + _db.CreateSqlParameterName(TargetEncodingColumnName) + ", " + _db.CreateSqlParameterName(TargetFileIdColumnName) + ", " + _db.CreateSqlParameterName(TargetFileLengthColumnName) + ", " + _db.CreateSqlParameterName(TargetHashValueColumnName) + ", " + _db.CreateSqlParameterName(TargetTipServerItemColumnName) + ", " + _db.CreateSqlParameterName(ExtensionColumnName) + ", " + _db.CreateSqlParameterName(RootStateItemIdColumnName) + ", " + _db.CreateSqlParameterName(RootRenameItemIdColumnName) + ")";
            IDbCommand cmd = _db.CreateCommand(sqlCmd);
            AddParameter(cmd, SpIdColumnName, value.SpId);
            AddParameter(cmd, MappingIdColumnName, value.MappingId);
            AddParameter(cmd, SourcePathColumnName, value.SourcePath);
            // The cast to object gives both branches of the conditional a common type. Without it,
            // DBNull and int have no common type and the expression does not compile.
            AddParameter(cmd, SourceItemIdColumnName, value.IsSourceItemIdNull ? System.DBNull.Value : (object)value.SourceItemId);
            AddParameter(cmd, SourcePendingChangeIdColumnName, value.IsSourcePendingChangeIdNull ? System.DBNull.Value : (object)value.SourcePendingChangeId);
            AddParameter(cmd, TargetItemIdColumnName, value.IsTargetItemIdNull ? System.DBNull.Value : (object)value.TargetItemId);
            AddParameter(cmd, SourceBasePathColumnName, value.SourceBasePath);
            AddParameter(cmd, SourceMergeFromVersionColumnName, value.IsSourceMergeFromVersionNull ? System.DBNull.Value : (object)value.SourceMergeFromVersion);
            AddParameter(cmd, SourceMergeToVersionColumnName, value.IsSourceMergeToVersionNull ? System.DBNull.Value : (object)value.SourceMergeToVersion);
            AddParameter(cmd, SourceRealMergeToVersionColumnName, value.IsSourceRealMergeToVersionNull ? System.DBNull.Value : (object)value.SourceRealMergeToVersion);
            AddParameter(cmd, SourceLastMergedVersionColumnName, value.IsSourceLastMergedVersionNull ? System.DBNull.Value : (object)value.SourceLastMergedVersion);
            AddParameter(cmd, TargetLastMergedVersionColumnName, value.IsTargetLastMergedVersionNull ? System.DBNull.Value : (object)value.TargetLastMergedVersion);
            AddParameter(cmd, VersionPendedColumnName, value.IsVersionPendedNull ? System.DBNull.Value : (object)value.VersionPended);
            AddParameter(cmd, TargetVersionToColumnName, value.IsTargetVersionToNull ? System.DBNull.Value : (object)value.TargetVersionTo);
            AddParameter(cmd, TargetDeletionIdColumnName, value.IsTargetDeletionIdNull ? System.DBNull.Value : (object)value.TargetDeletionId);
            AddParameter(cmd, SourceDeletionIdColumnName, value.IsSourceDeletionIdNull ? System.DBNull.Value : (object)value.SourceDeletionId);
            AddParameter(cmd, PendingCommandColumnName, value.IsPendingCommandNull ? System.DBNull.Value : (object)value.PendingCommand);
            AddParameter(cmd, TargetChangesColumnName, value.IsTargetChangesNull ? System.DBNull.Value : (object)value.TargetChanges);
            // There is no null check here, because LocalTargetChanges is an int column treated as
            // always present.
            AddParameter(cmd, LocalTargetChangesColumnName, value.LocalTargetChanges);
            AddParameter(cmd, RenameParentMappingIdColumnName, value.IsRenameParentMappingIdNull ? System.DBNull.Value : (object)value.RenameParentMappingId);
            AddParameter(cmd, TargetServerItemColumnName, value.TargetServerItem);
            AddParameter(cmd, TargetSourceServerItemColumnName, value.TargetSourceServerItem);
            AddParameter(cmd, TargetLocalItemColumnName, value.TargetLocalItem);
            AddParameter(cmd, TargetSourceLocalItemColumnName, value.TargetSourceLocalItem);
            AddParameter(cmd, TargetRenameSourcePathColumnName, value.TargetRenameSourcePath);
            AddParameter(cmd, LimboPathColumnName, value.LimboPath);
            AddParameter(cmd, LockStatusColumnName, value.IsLockStatusNull ? System.DBNull.Value : (object)value.LockStatus);
            // The boolean flags have no null flag and always send a value.
            AddParameter(cmd, WasForcedColumnName, value.WasForced);
            AddParameter(cmd, IsResolvedColumnName, value.IsResolved);
            AddParameter(cmd, IsUndeleteErrorColumnName, value.IsUndeleteError);
            AddParameter(cmd, IsBaselessColumnName, value.IsBaseless);
            AddParameter(cmd, IsUnmappedBranchColumnName, value.IsUnmappedBranch);
            AddParameter(cmd, IsLabelToEmptyColumnName, value.IsLabelToEmpty);
            AddParameter(cmd, IsRenameCalcWarningColumnName, value.IsRenameCalcWarning);
            AddParameter(cmd, IsConflictColumnName, value.IsConflict);
            AddParameter(cmd, DeletionRootItemIdColumnName, value.IsDeletionRootItemIdNull ? System.DBNull.Value : (object)value.DeletionRootItemId);
            AddParameter(cmd, ConflictIdColumnName, value.IsConflictIdNull ? System.DBNull.Value : (object)value.ConflictId);
            AddParameter(cmd, SourceItemTypeColumnName, value.IsSourceItemTypeNull ? System.DBNull.Value : (object)value.SourceItemType);
            AddParameter(cmd, SourceEncodingColumnName, value.IsSourceEncodingNull ? System.DBNull.Value : (object)value.SourceEncoding);
            AddParameter(cmd, SourceFileIdColumnName, value.IsSourceFileIdNull ? System.DBNull.Value : (object)value.SourceFileId);
            AddParameter(cmd, SourceFileLengthColumnName, value.IsSourceFileLengthNull ? System.DBNull.Value : (object)value.SourceFileLength);
            AddParameter(cmd, SourceHashValueColumnName, value.SourceHashValue);
            AddParameter(cmd, TargetItemTypeColumnName, value.IsTargetItemTypeNull ? System.DBNull.Value : (object)value.TargetItemType);
            AddParameter(cmd, TargetEncodingColumnName, value.IsTargetEncodingNull ? System.DBNull.Value : (object)value.TargetEncoding);
            AddParameter(cmd, TargetFileIdColumnName, value.IsTargetFileIdNull ? System.DBNull.Value : (object)value.TargetFileId);
            AddParameter(cmd, TargetFileLengthColumnName, value.IsTargetFileLengthNull ? System.DBNull.Value : (object)value.TargetFileLength);
            AddParameter(cmd, TargetHashValueColumnName, value.TargetHashValue);
            AddParameter(cmd, TargetTipServerItemColumnName, value.TargetTipServerItem);
            AddParameter(cmd, ExtensionColumnName, value.Extension);
            AddParameter(cmd, RootStateItemIdColumnName, value.IsRootStateItemIdNull ? System.DBNull.Value : (object)value.RootStateItemId);
            AddParameter(cmd, RootRenameItemIdColumnName, value.IsRootRenameItemIdNull ? System.DBNull.Value : (object)value.RootRenameItemId);
            // Runs the INSERT. The affected-row count is discarded, so the method returns nothing
            // to report success.
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Rewrites every non-key column of the row whose SpId and MappingId match the row object's
        /// values. The key itself is never changed by this statement, because SpId and MappingId
        /// appear only in the WHERE clause. Returns true for any nonzero affected count. A row
        /// object whose key matches nothing returns false and changes nothing.
        /// </summary>
        public virtual bool Update(tbl_tmpPendingMergeRow value)
        {
            // The SET list covers every column except the key, and the WHERE clause matches both
            // key columns.
            string sqlCmd = "UPDATE [dbo].[tbl_tmpPendingMerge] SET " + "[SourcePath]=" + _db.CreateSqlParameterName(SourcePathColumnName) + ", [SourceItemId]=" + _db.CreateSqlParameterName(SourceItemIdColumnName) + ", [SourcePendingChangeId]=" + _db.CreateSqlParameterName(SourcePendingChangeIdColumnName) + ", [TargetItemId]=" + _db.CreateSqlParameterName(TargetItemIdColumnName) + ", [SourceBasePath]=" + _db.CreateSqlParameterName(SourceBasePathColumnName) + ", [SourceMergeFromVersion]=" + _db.CreateSqlParameterName(SourceMergeFromVersionColumnName) + ", [SourceMergeToVersion]=" + _db.CreateSqlParameterName(SourceMergeToVersionColumnName) + ", [SourceRealMergeToVersion]=" + _db.CreateSqlParameterName(SourceRealMergeToVersionColumnName) + ", [SourceLastMergedVersion]=" + _db.CreateSqlParameterName(SourceLastMergedVersionColumnName) + ", [TargetLastMergedVersion]=" + _db.CreateSqlParameterName(TargetLastMergedVersionColumnName) + ", [VersionPended]=" + _db.CreateSqlParameterName(VersionPendedColumnName) + ", [TargetVersionTo]=" + _db.CreateSqlParameterName(TargetVersionToColumnName) + ", [TargetDeletionId]=" + _db.CreateSqlParameterName(TargetDeletionIdColumnName) + ", [SourceDeletionId]=" + _db.CreateSqlParameterName(SourceDeletionIdColumnName) + ", [PendingCommand]=" + _db.CreateSqlParameterName(PendingCommandColumnName) + ", [TargetChanges]=" + _db.CreateSqlParameterName(TargetChangesColumnName) + ", [LocalTargetChanges]=" + _db.CreateSqlParameterName(LocalTargetChangesColumnName) + ", [RenameParentMappingId]=" + _db.CreateSqlParameterName(RenameParentMappingIdColumnName) + ", [TargetServerItem]=" + _db.CreateSqlParameterName(TargetServerItemColumnName) + ", [TargetSourceServerItem]=" + _db.CreateSqlParameterName(TargetSourceServerItemColumnName) + ", [TargetLocalItem]=" + _db.CreateSqlParameterName(TargetLocalItemColumnName) + ", [TargetSourceLocalItem]=" + _db.CreateSqlParameterName(TargetSourceLocalItemColumnName) + ", [TargetRenameSourcePath]=" + _db.CreateSqlParameterName(TargetRenameSourcePathColumnName) + ", [LimboPath]=" + _db.CreateSqlParameterName(LimboPathColumnName) + ", [LockStatus]=" + _db.CreateSqlParameterName(LockStatusColumnName) + ", [WasForced]=" + _db.CreateSqlParameterName(WasForcedColumnName) + ", [IsResolved]=" + _db.CreateSqlParameterName(IsResolvedColumnName) + ", [IsUndeleteError]=" + _db.CreateSqlParameterName(IsUndeleteErrorColumnName) + ", [IsBaseless]=" + _db.CreateSqlParameterName(IsBaselessColumnName) + ", [IsUnmappedBranch]=" + _db.CreateSqlParameterName(IsUnmappedBranchColumnName) + ", [IsLabelToEmpty]=" + _db.CreateSqlParameterName(IsLabelToEmptyColumnName) + ", [IsRenameCalcWarning]=" + _db.CreateSqlParameterName(IsRenameCalcWarningColumnName) + ", [IsConflict]=" + _db.CreateSqlParameterName(IsConflictColumnName) + ", [DeletionRootItemId]=" + _db.CreateSqlParameterName(DeletionRootItemIdColumnName) + ", [ConflictId]=" + _db.CreateSqlParameterName(ConflictIdColumnName) + ", [SourceItemType]=" + _db.CreateSqlParameterName(SourceItemTypeColumnName) + ", [SourceEncoding]=" + _db.CreateSqlParameterName(SourceEncodingColumnName) + ", [SourceFileId]=" + _db.CreateSqlParameterName(SourceFileIdColumnName) + ", [SourceFileLength]=" + _db.CreateSqlParameterName(SourceFileLengthColumnName) + ", [SourceHashValue]=" + _db.CreateSqlParameterName(SourceHashValueColumnName) + ", [TargetItemType]=" + _db.CreateSqlParameterName(TargetItemTypeColumnName) + ", [TargetEncoding]=" + _db.CreateSqlParameterName(TargetEncodingColumnName) + ", [TargetFileId]=" + _db.CreateSqlParameterName(TargetFileIdColumnName) + ", [TargetFileLength]=" + _db.CreateSqlParameterName(TargetFileLengthColumnName) + ", [TargetHashValue]=" + _db.CreateSqlParameterName(TargetHashValueColumnName) + ", [TargetTipServerItem]=" + _db.CreateSqlParameterName(TargetTipServerItemColumnName) + ", [Extension]=" + _db.CreateSqlParameterName(ExtensionColumnName) + ", [RootStateItemId]=" + _db.CreateSqlParameterName(RootStateItemIdColumnName) + ", [RootRenameItemId]=" + _db.CreateSqlParameterName(RootRenameItemIdColumnName) + "" + " WHERE " + "[SpId]=" + _db.CreateSqlParameterName(SpIdColumnName) + " AND [MappingId]=" + _db.CreateSqlParameterName(MappingIdColumnName) + "";
            IDbCommand cmd = _db.CreateCommand(sqlCmd);
            AddParameter(cmd, SourcePathColumnName, value.SourcePath);
            AddParameter(cmd, SourceItemIdColumnName, value.IsSourceItemIdNull ? System.DBNull.Value : (object)value.SourceItemId);
            AddParameter(cmd, SourcePendingChangeIdColumnName, value.IsSourcePendingChangeIdNull ? System.DBNull.Value : (object)value.SourcePendingChangeId);
            AddParameter(cmd, TargetItemIdColumnName, value.IsTargetItemIdNull ? System.DBNull.Value : (object)value.TargetItemId);
            AddParameter(cmd, SourceBasePathColumnName, value.SourceBasePath);
            AddParameter(cmd, SourceMergeFromVersionColumnName, value.IsSourceMergeFromVersionNull ? System.DBNull.Value : (object)value.SourceMergeFromVersion);
            AddParameter(cmd, SourceMergeToVersionColumnName, value.IsSourceMergeToVersionNull ? System.DBNull.Value : (object)value.SourceMergeToVersion);
            AddParameter(cmd, SourceRealMergeToVersionColumnName, value.IsSourceRealMergeToVersionNull ? System.DBNull.Value : (object)value.SourceRealMergeToVersion);
            AddParameter(cmd, SourceLastMergedVersionColumnName, value.IsSourceLastMergedVersionNull ? System.DBNull.Value : (object)value.SourceLastMergedVersion);
            AddParameter(cmd, TargetLastMergedVersionColumnName, value.IsTargetLastMergedVersionNull ? System.DBNull.Value : (object)value.TargetLastMergedVersion);
            AddParameter(cmd, VersionPendedColumnName, value.IsVersionPendedNull ? System.DBNull.Value : (object)value.VersionPended);
            AddParameter(cmd, TargetVersionToColumnName, value.IsTargetVersionToNull ? System.DBNull.Value : (object)value.TargetVersionTo);
            AddParameter(cmd, TargetDeletionIdColumnName, value.IsTargetDeletionIdNull ? System.DBNull.Value : (object)value.TargetDeletionId);
            AddParameter(cmd, SourceDeletionIdColumnName, value.IsSourceDeletionIdNull ? System.DBNull.Value : (object)value.SourceDeletionId);
            AddParameter(cmd, PendingCommandColumnName, value.IsPendingCommandNull ? System.DBNull.Value : (object)value.PendingCommand);
            AddParameter(cmd, TargetChangesColumnName, value.IsTargetChangesNull ? System.DBNull.Value : (object)value.TargetChanges);
            AddParameter(cmd, LocalTargetChangesColumnName, value.LocalTargetChanges);
            AddParameter(cmd, RenameParentMappingIdColumnName, value.IsRenameParentMappingIdNull ? System.DBNull.Value : (object)value.RenameParentMappingId);
            AddParameter(cmd, TargetServerItemColumnName, value.TargetServerItem);
            AddParameter(cmd, TargetSourceServerItemColumnName, value.TargetSourceServerItem);
            AddParameter(cmd, TargetLocalItemColumnName, value.TargetLocalItem);
            AddParameter(cmd, TargetSourceLocalItemColumnName, value.TargetSourceLocalItem);
            AddParameter(cmd, TargetRenameSourcePathColumnName, value.TargetRenameSourcePath);
            AddParameter(cmd, LimboPathColumnName, value.LimboPath);
            AddParameter(cmd, LockStatusColumnName, value.IsLockStatusNull ? System.DBNull.Value : (object)value.LockStatus);
            AddParameter(cmd, WasForcedColumnName, value.WasForced);
            AddParameter(cmd, IsResolvedColumnName, value.IsResolved);
            AddParameter(cmd, IsUndeleteErrorColumnName, value.IsUndeleteError);
            AddParameter(cmd, IsBaselessColumnName, value.IsBaseless);
            AddParameter(cmd, IsUnmappedBranchColumnName, value.IsUnmappedBranch);
            AddParameter(cmd, IsLabelToEmptyColumnName, value.IsLabelToEmpty);
            AddParameter(cmd, IsRenameCalcWarningColumnName, value.IsRenameCalcWarning);
            AddParameter(cmd, IsConflictColumnName, value.IsConflict);
            AddParameter(cmd, DeletionRootItemIdColumnName, value.IsDeletionRootItemIdNull ? System.DBNull.Value : (object)value.DeletionRootItemId);
            AddParameter(cmd, ConflictIdColumnName, value.IsConflictIdNull ? System.DBNull.Value : (object)value.ConflictId);
            AddParameter(cmd, SourceItemTypeColumnName, value.IsSourceItemTypeNull ? System.DBNull.Value : (object)value.SourceItemType);
            AddParameter(cmd, SourceEncodingColumnName, value.IsSourceEncodingNull ? System.DBNull.Value : (object)value.SourceEncoding);
            AddParameter(cmd, SourceFileIdColumnName, value.IsSourceFileIdNull ? System.DBNull.Value : (object)value.SourceFileId);
            AddParameter(cmd, SourceFileLengthColumnName, value.IsSourceFileLengthNull ? System.DBNull.Value : (object)value.SourceFileLength);
            AddParameter(cmd, SourceHashValueColumnName, value.SourceHashValue);
            AddParameter(cmd, TargetItemTypeColumnName, value.IsTargetItemTypeNull ? System.DBNull.Value : (object)value.TargetItemType);
            AddParameter(cmd, TargetEncodingColumnName, value.IsTargetEncodingNull ? System.DBNull.Value : (object)value.TargetEncoding);
            AddParameter(cmd, TargetFileIdColumnName, value.IsTargetFileIdNull ? System.DBNull.Value : (object)value.TargetFileId);
            AddParameter(cmd, TargetFileLengthColumnName, value.IsTargetFileLengthNull ? System.DBNull.Value : (object)value.TargetFileLength);
            AddParameter(cmd, TargetHashValueColumnName, value.TargetHashValue);
            AddParameter(cmd, TargetTipServerItemColumnName, value.TargetTipServerItem);
            AddParameter(cmd, ExtensionColumnName, value.Extension);
            AddParameter(cmd, RootStateItemIdColumnName, value.IsRootStateItemIdNull ? System.DBNull.Value : (object)value.RootStateItemId);
            AddParameter(cmd, RootRenameItemIdColumnName, value.IsRootRenameItemIdNull ? System.DBNull.Value : (object)value.RootRenameItemId);
            // The key parameters are bound last, matching their place in the WHERE clause at the
            // end of the text. This keeps the parameters in the same order their placeholders
            // appear, as in Insert.
            AddParameter(cmd, SpIdColumnName, value.SpId);
            AddParameter(cmd, MappingIdColumnName, value.MappingId);
            // The comparison turns the provider's affected-row count into the bool result.
            return (0 != cmd.ExecuteNonQuery());
        }
        
        /// <summary>
        /// Saves all pending changes in the table and accepts each one as it is saved. Processed
        /// rows end up Unchanged, and deleted rows are removed from the table.
        /// </summary>
        public void Update(DataTable table)
        {
            Update(table, true);
        }

        /// <summary>
        /// Replays the DataTable's pending edits as database commands, one separate command per
        /// row, with no transaction opened here. Rows are visited from last to first because
        /// accepting a deleted row removes it from Rows, which would shift rows not yet visited if
        /// the loop ran forward. If a command throws, the loop stops: rows already handled keep
        /// their effect, and lower-index rows keep their pending state. With acceptChanges false,
        /// nothing is accepted, so a second call issues the same commands again.
        /// </summary>
        public virtual void Update(DataTable table, bool acceptChanges)
        {
            // Rows is the live collection, so a row removed by AcceptChanges during the loop drops
            // out of it at once.
            DataRowCollection rows = table.Rows;
            for (int i = rows.Count - 1; 0 <= i; i--) {
                DataRow row = rows[i];
                switch (row.RowState) {
                    // An Added row becomes an INSERT built from the row's current values through
                    // MapRow.
                    case DataRowState.Added:
                        Insert(MapRow(row));
                        if (acceptChanges) {
                            // Accepting right after the command succeeds marks the row Unchanged,
                            // so a later call does not insert it again.
                            row.AcceptChanges();
                        }
                        break;
                    // A Deleted row's values cannot be read, so RejectChanges first restores the
                    // row so its key can be read. RejectChanges brings back the original values,
                    // so the key used is the one the row had when it was loaded or last accepted,
                    // even if it was edited before being deleted.
                    case DataRowState.Deleted:
                        row.RejectChanges();
                        // The finally block puts the delete mark back even when the database
                        // delete throws. Without it the row would be left Unchanged, with its
                        // pending delete lost, while the exception still leaves the loop.
                        try {
                            // The unboxing casts require the key cells to hold int values, as
                            // CreateDataTable declares them.
                            DeleteByPrimaryKey((int) row[SpIdColumnName], (int) row[MappingIdColumnName]);
                        }
                        finally {
                            row.Delete();
                        }
                        if (acceptChanges) {
                            // Accepting a Deleted row removes it from the table, which is why the
                            // loop runs backwards.
                            row.AcceptChanges();
                        }
                        break;
                    // A Modified row becomes an UPDATE keyed by the row's current SpId and
                    // MappingId, as read by MapRow.
                    case DataRowState.Modified:
                        // The returned bool is not checked, so the row is accepted below whether
                        // or not a database row matched its key.
                        Update(MapRow(row));
                        if (acceptChanges) {
                            row.AcceptChanges();
                        }
                        break;
                    // Unchanged rows need no command. Rows that were added and then deleted before
                    // saving are no longer in Rows, so they never reach this switch.
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Deletes by the two key values carried on the row object. The object's other fields play
        /// no part.
        /// </summary>
        public bool Delete(tbl_tmpPendingMergeRow value)
        {
            return DeleteByPrimaryKey(value.SpId, value.MappingId);
        }

        /// <summary>
        /// Deletes the row with this two-part key and returns true only when the affected count is
        /// positive. The key values are bound as parameters, and CreateDeleteCommand receives only
        /// placeholder text.
        /// </summary>
        public virtual bool DeleteByPrimaryKey(int spId, int mappingId)
        {
            // Uses the same key filter as GetByPrimaryKey, built from placeholders only.
            string sqlCmd = "[SpId]=" + _db.CreateSqlParameterName(SpIdColumnName)+ " AND [MappingId]=" + _db.CreateSqlParameterName(MappingIdColumnName);

            IDbCommand cmd = CreateDeleteCommand(sqlCmd);
            AddParameter(cmd, SpIdColumnName, spId);
            AddParameter(cmd, MappingIdColumnName, mappingId);
            return (0 < cmd.ExecuteNonQuery());
        }
        
        /// <summary>
        /// Deletes every row matching whereSql and returns the provider's affected count. whereSql
        /// is raw SQL text added after WHERE. Null or empty text removes the WHERE clause, so every
        /// row in the table is deleted.
        /// </summary>
        public int Delete(string whereSql)
        {
            // Builds and executes the command in one expression and returns the affected count
            // directly.
            return CreateDeleteCommand(whereSql).ExecuteNonQuery();
        }
        
        /// <summary>
        /// Shared DELETE builder that mirrors CreateGetCommand. The filter text is appended
        /// verbatim, and a null or empty filter yields an unfiltered DELETE.
        /// </summary>
        protected virtual IDbCommand CreateDeleteCommand(string whereSql)
        {
            string sqlCmd = "DELETE FROM [dbo].[tbl_tmpPendingMerge]";

            if (whereSql != null && 0 < whereSql.Length) {
                sqlCmd += " WHERE " + whereSql;
            }

            return _db.CreateCommand(sqlCmd);
        }

        /// <summary>
        /// Empty filter text makes CreateDeleteCommand leave out WHERE. This removes every row and
        /// returns the count the provider reports.
        /// </summary>
        public int DeleteAll()
        {
            return Delete("");
        }

        /// <summary>
        /// Executes the command and maps all rows. The using block disposes the reader even when
        /// mapping throws.
        /// </summary>
        protected tbl_tmpPendingMergeRow[] MapRecords(IDbCommand command)
        {
            using (IDataReader reader = _db.ExecuteReader(command)) {
                return MapRecords(reader);
            }
        }

        /// <summary>
        /// Maps every remaining row of an already open reader, with counting turned off. The caller
        /// opened the reader and remains responsible for disposing it. With length Int32.MaxValue,
        /// the early-stop test is reached only after that many rows.
        /// </summary>
        protected tbl_tmpPendingMergeRow[] MapRecords(IDataReader reader)
        {
            int totalRecordCount = -1;
            return MapRecords(reader, 0, Int32.MaxValue, ref totalRecordCount);
        }

        /// <summary>
        /// Core row mapper and paging loop. Rows are numbered as they are read, starting from
        /// -startIndex, so the first startIndex rows get numbers at or below 0 and are skipped.
        /// Rows numbered 1 to length are mapped. Example: startIndex 2 and length 3 over ten rows
        /// maps rows 3, 4 and 5. With totalRecordCount 0, reading continues to the end and the
        /// count becomes 10. With any other value, the loop stops after row 5 and the count comes
        /// back as -1.
        /// </summary>
        protected virtual tbl_tmpPendingMergeRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
        {
            // Negative bounds are rejected before any column lookup or row read, so the reader is
            // still untouched when these throw.
            if (0 > startIndex) {
                throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
            }
            if (0 > length) {
                throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
            }
            
            // Ordinals are looked up once before the loop rather than for each row. GetOrdinal
            // fails for a missing name, so a result set lacking any of these columns throws before
            // the first row is read. That includes one from an override of CreateGetCommand that
            // selects fewer columns.
            int _spIdColumnIndex = reader.GetOrdinal(SpIdColumnName);
            int _mappingIdColumnIndex = reader.GetOrdinal(MappingIdColumnName);
            int _sourcePathColumnIndex = reader.GetOrdinal(SourcePathColumnName);
            int _sourceItemIdColumnIndex = reader.GetOrdinal(SourceItemIdColumnName);
            int _sourcePendingChangeIdColumnIndex = reader.GetOrdinal(SourcePendingChangeIdColumnName);
            int _targetItemIdColumnIndex = reader.GetOrdinal(TargetItemIdColumnName);
            int _sourceBasePathColumnIndex = reader.GetOrdinal(SourceBasePathColumnName);
            int _sourceMergeFromVersionColumnIndex = reader.GetOrdinal(SourceMergeFromVersionColumnName);
            int _sourceMergeToVersionColumnIndex = reader.GetOrdinal(SourceMergeToVersionColumnName);
            int _sourceRealMergeToVersionColumnIndex = reader.GetOrdinal(SourceRealMergeToVersionColumnName);
            int _sourceLastMergedVersionColumnIndex = reader.GetOrdinal(SourceLastMergedVersionColumnName);
            int _targetLastMergedVersionColumnIndex = reader.GetOrdinal(TargetLastMergedVersionColumnName);
            int _versionPendedColumnIndex = reader.GetOrdinal(VersionPendedColumnName);
            int _targetVersionToColumnIndex = reader.GetOrdinal(TargetVersionToColumnName);
            int _targetDeletionIdColumnIndex = reader.GetOrdinal(TargetDeletionIdColumnName);
            int _sourceDeletionIdColumnIndex = reader.GetOrdinal(SourceDeletionIdColumnName);
            int _pendingCommandColumnIndex = reader.GetOrdinal(PendingCommandColumnName);
            int _targetChangesColumnIndex = reader.GetOrdinal(TargetChangesColumnName);
            int _localTargetChangesColumnIndex = reader.GetOrdinal(LocalTargetChangesColumnName);
            int _renameParentMappingIdColumnIndex = reader.GetOrdinal(RenameParentMappingIdColumnName);
            int _targetServerItemColumnIndex = reader.GetOrdinal(TargetServerItemColumnName);
            int _targetSourceServerItemColumnIndex = reader.GetOrdinal(TargetSourceServerItemColumnName);
            int _targetLocalItemColumnIndex = reader.GetOrdinal(TargetLocalItemColumnName);
            int _targetSourceLocalItemColumnIndex = reader.GetOrdinal(TargetSourceLocalItemColumnName);
            int _targetRenameSourcePathColumnIndex = reader.GetOrdinal(TargetRenameSourcePathColumnName);
            int _limboPathColumnIndex = reader.GetOrdinal(LimboPathColumnName);
            int _lockStatusColumnIndex = reader.GetOrdinal(LockStatusColumnName);
            int _wasForcedColumnIndex = reader.GetOrdinal(WasForcedColumnName);
            int _isResolvedColumnIndex = reader.GetOrdinal(IsResolvedColumnName);
            int _isUndeleteErrorColumnIndex = reader.GetOrdinal(IsUndeleteErrorColumnName);
            int _isBaselessColumnIndex = reader.GetOrdinal(IsBaselessColumnName);
            int _isUnmappedBranchColumnIndex = reader.GetOrdinal(IsUnmappedBranchColumnName);
            int _isLabelToEmptyColumnIndex = reader.GetOrdinal(IsLabelToEmptyColumnName);
            int _isRenameCalcWarningColumnIndex = reader.GetOrdinal(IsRenameCalcWarningColumnName);
            int _isConflictColumnIndex = reader.GetOrdinal(IsConflictColumnName);
            int _deletionRootItemIdColumnIndex = reader.GetOrdinal(DeletionRootItemIdColumnName);
            int _conflictIdColumnIndex = reader.GetOrdinal(ConflictIdColumnName);
            int _sourceItemTypeColumnIndex = reader.GetOrdinal(SourceItemTypeColumnName);
            int _sourceEncodingColumnIndex = reader.GetOrdinal(SourceEncodingColumnName);
            int _sourceFileIdColumnIndex = reader.GetOrdinal(SourceFileIdColumnName);
            int _sourceFileLengthColumnIndex = reader.GetOrdinal(SourceFileLengthColumnName);
            int _sourceHashValueColumnIndex = reader.GetOrdinal(SourceHashValueColumnName);
            int _targetItemTypeColumnIndex = reader.GetOrdinal(TargetItemTypeColumnName);
            int _targetEncodingColumnIndex = reader.GetOrdinal(TargetEncodingColumnName);
            int _targetFileIdColumnIndex = reader.GetOrdinal(TargetFileIdColumnName);
            int _targetFileLengthColumnIndex = reader.GetOrdinal(TargetFileLengthColumnName);
            int _targetHashValueColumnIndex = reader.GetOrdinal(TargetHashValueColumnName);
            int _targetTipServerItemColumnIndex = reader.GetOrdinal(TargetTipServerItemColumnName);
            int _extensionColumnIndex = reader.GetOrdinal(ExtensionColumnName);
            int _rootStateItemIdColumnIndex = reader.GetOrdinal(RootStateItemIdColumnName);
            int _rootRenameItemIdColumnIndex = reader.GetOrdinal(RootRenameItemIdColumnName);

            System.Collections.ArrayList _recordList = new System.Collections.ArrayList();
            int i = -startIndex;
            while (reader.Read()) {
                ++i;
                // Rows outside the window are still read from the reader; they are only not
                // mapped. A length of 0 therefore maps nothing, and because the early-stop test
                // below is never reached, the whole result is read.
                if (0 < i && i <= length) {
                    tbl_tmpPendingMergeRow record = new tbl_tmpPendingMergeRow();
                    // The record joins the list before its fields are filled. If a conversion
                    // below throws, the exception leaves the method and the list is dropped with
                    // it, so no half-filled record is returned.
                    _recordList.Add(record);
                
                    // The key columns are converted without a null check because they are
                    // non-null. Convert.ToInt32 also accepts narrower integer types the provider
                    // might return, where a direct unboxing cast would not.
                    record.SpId = Convert.ToInt32(reader.GetValue(_spIdColumnIndex));
                    record.MappingId = Convert.ToInt32(reader.GetValue(_mappingIdColumnIndex));
                    // Nullable columns are read only when they are not DBNull. Otherwise the
                    // property is never assigned and keeps whatever a fresh tbl_tmpPendingMergeRow
                    // holds.
                    if (!reader.IsDBNull(_sourcePathColumnIndex)) {
                        record.SourcePath = Convert.ToString(reader.GetValue(_sourcePathColumnIndex));
                    }
                    if (!reader.IsDBNull(_sourceItemIdColumnIndex)) {
                        record.SourceItemId = Convert.ToInt32(reader.GetValue(_sourceItemIdColumnIndex));
                    }
                    if (!reader.IsDBNull(_sourcePendingChangeIdColumnIndex)) {
                        record.SourcePendingChangeId = Convert.ToInt32(reader.GetValue(_sourcePendingChangeIdColumnIndex));
                    }
                    if (!reader.IsDBNull(_targetItemIdColumnIndex)) {
                        record.TargetItemId = Convert.ToInt32(reader.GetValue(_targetItemIdColumnIndex));
                    }
                    if (!reader.IsDBNull(_sourceBasePathColumnIndex)) {
                        record.SourceBasePath = Convert.ToString(reader.GetValue(_sourceBasePathColumnIndex));
                    }
                    if (!reader.IsDBNull(_sourceMergeFromVersionColumnIndex)) {
                        record.SourceMergeFromVersion = Convert.ToInt32(reader.GetValue(_sourceMergeFromVersionColumnIndex));
                    }
                    if (!reader.IsDBNull(_sourceMergeToVersionColumnIndex)) {
                        record.SourceMergeToVersion = Convert.ToInt32(reader.GetValue(_sourceMergeToVersionColumnIndex));
                    }
                    if (!reader.IsDBNull(_sourceRealMergeToVersionColumnIndex)) {
                        record.SourceRealMergeToVersion = Convert.ToInt32(reader.GetValue(_sourceRealMergeToVersionColumnIndex));
                    }
                    if (!reader.IsDBNull(_sourceLastMergedVersionColumnIndex)) {
                        record.SourceLastMergedVersion = Convert.ToInt32(reader.GetValue(_sourceLastMergedVersionColumnIndex));
                    }
                    if (!reader.IsDBNull(_targetLastMergedVersionColumnIndex)) {
                        record.TargetLastMergedVersion = Convert.ToInt32(reader.GetValue(_targetLastMergedVersionColumnIndex));
                    }
                    if (!reader.IsDBNull(_versionPendedColumnIndex)) {
                        record.VersionPended = Convert.ToInt32(reader.GetValue(_versionPendedColumnIndex));
                    }
                    if (!reader.IsDBNull(_targetVersionToColumnIndex)) {
                        record.TargetVersionTo = Convert.ToInt32(reader.GetValue(_targetVersionToColumnIndex));
                    }
                    if (!reader.IsDBNull(_targetDeletionIdColumnIndex)) {
                        record.TargetDeletionId = Convert.ToInt32(reader.GetValue(_targetDeletionIdColumnIndex));
                    }
                    if (!reader.IsDBNull(_sourceDeletionIdColumnIndex)) {
                        record.SourceDeletionId = Convert.ToInt32(reader.GetValue(_sourceDeletionIdColumnIndex));
                    }
                    if (!reader.IsDBNull(_pendingCommandColumnIndex)) {
                        record.PendingCommand = Convert.ToInt32(reader.GetValue(_pendingCommandColumnIndex));
                    }
                    if (!reader.IsDBNull(_targetChangesColumnIndex)) {
                        record.TargetChanges = Convert.ToInt32(reader.GetValue(_targetChangesColumnIndex));
                    }
                    // LocalTargetChanges has no DBNull guard, matching its non-null declaration. A
                    // null there makes Convert.ToInt32 throw.
                    record.LocalTargetChanges = Convert.ToInt32(reader.GetValue(_localTargetChangesColumnIndex));
                    if (!reader.IsDBNull(_renameParentMappingIdColumnIndex)) {
                        record.RenameParentMappingId = Convert.ToInt32(reader.GetValue(_renameParentMappingIdColumnIndex));
                    }
                    if (!reader.IsDBNull(_targetServerItemColumnIndex)) {
                        record.TargetServerItem = Convert.ToString(reader.GetValue(_targetServerItemColumnIndex));
                    }
                    if (!reader.IsDBNull(_targetSourceServerItemColumnIndex)) {
                        record.TargetSourceServerItem = Convert.ToString(reader.GetValue(_targetSourceServerItemColumnIndex));
                    }
                    if (!reader.IsDBNull(_targetLocalItemColumnIndex)) {
                        record.TargetLocalItem = Convert.ToString(reader.GetValue(_targetLocalItemColumnIndex));
                    }
                    if (!reader.IsDBNull(_targetSourceLocalItemColumnIndex)) {
                        record.TargetSourceLocalItem = Convert.ToString(reader.GetValue(_targetSourceLocalItemColumnIndex));
                    }
                    if (!reader.IsDBNull(_targetRenameSourcePathColumnIndex)) {
                        record.TargetRenameSourcePath = Convert.ToString(reader.GetValue(_targetRenameSourcePathColumnIndex));
                    }
                    if (!reader.IsDBNull(_limboPathColumnIndex)) {
                        record.LimboPath = Convert.ToString(reader.GetValue(_limboPathColumnIndex));
                    }
                    if (!reader.IsDBNull(_lockStatusColumnIndex)) {
                        // LockStatus and the two item-type columns are byte-sized and read through
                        // Convert.ToByte. That call throws if a stored value falls outside 0 to
                        // 255.
                        record.LockStatus = Convert.ToByte(reader.GetValue(_lockStatusColumnIndex));
                    }
                    // The eight flag columns are converted with no DBNull guard. Convert.ToBoolean
                    // also turns a numeric 0 into false and any other number into true.
                    record.WasForced = Convert.ToBoolean(reader.GetValue(_wasForcedColumnIndex));
                    record.IsResolved = Convert.ToBoolean(reader.GetValue(_isResolvedColumnIndex));
                    record.IsUndeleteError = Convert.ToBoolean(reader.GetValue(_isUndeleteErrorColumnIndex));
                    record.IsBaseless = Convert.ToBoolean(reader.GetValue(_isBaselessColumnIndex));
                    record.IsUnmappedBranch = Convert.ToBoolean(reader.GetValue(_isUnmappedBranchColumnIndex));
                    record.IsLabelToEmpty = Convert.ToBoolean(reader.GetValue(_isLabelToEmptyColumnIndex));
                    record.IsRenameCalcWarning = Convert.ToBoolean(reader.GetValue(_isRenameCalcWarningColumnIndex));
                    record.IsConflict = Convert.ToBoolean(reader.GetValue(_isConflictColumnIndex));
                    if (!reader.IsDBNull(_deletionRootItemIdColumnIndex)) {
                        record.DeletionRootItemId = Convert.ToInt32(reader.GetValue(_deletionRootItemIdColumnIndex));
                    }
                    if (!reader.IsDBNull(_conflictIdColumnIndex)) {
                        record.ConflictId = Convert.ToInt32(reader.GetValue(_conflictIdColumnIndex));
                    }
                    if (!reader.IsDBNull(_sourceItemTypeColumnIndex)) {
                        record.SourceItemType = Convert.ToByte(reader.GetValue(_sourceItemTypeColumnIndex));
                    }
                    if (!reader.IsDBNull(_sourceEncodingColumnIndex)) {
                        record.SourceEncoding = Convert.ToInt32(reader.GetValue(_sourceEncodingColumnIndex));
                    }
                    if (!reader.IsDBNull(_sourceFileIdColumnIndex)) {
                        record.SourceFileId = Convert.ToInt32(reader.GetValue(_sourceFileIdColumnIndex));
                    }
                    if (!reader.IsDBNull(_sourceFileLengthColumnIndex)) {
                        // File lengths are read as 64-bit values, so lengths beyond the int range
                        // fit.
                        record.SourceFileLength = Convert.ToInt64(reader.GetValue(_sourceFileLengthColumnIndex));
                    }
                    if (!reader.IsDBNull(_sourceHashValueColumnIndex)) {
                        // Hash values are cast, not converted, so the provider must return them as
                        // byte[]. Any other type throws InvalidCastException.
                        record.SourceHashValue = (byte[]) reader.GetValue(_sourceHashValueColumnIndex);
                    }
                    if (!reader.IsDBNull(_targetItemTypeColumnIndex)) {
                        record.TargetItemType = Convert.ToByte(reader.GetValue(_targetItemTypeColumnIndex));
                    }
                    if (!reader.IsDBNull(_targetEncodingColumnIndex)) {
                        record.TargetEncoding = Convert.ToInt32(reader.GetValue(_targetEncodingColumnIndex));
                    }
                    if (!reader.IsDBNull(_targetFileIdColumnIndex)) {
                        record.TargetFileId = Convert.ToInt32(reader.GetValue(_targetFileIdColumnIndex));
                    }
                    if (!reader.IsDBNull(_targetFileLengthColumnIndex)) {
                        record.TargetFileLength = Convert.ToInt64(reader.GetValue(_targetFileLengthColumnIndex));
                    }
                    if (!reader.IsDBNull(_targetHashValueColumnIndex)) {
                        // Target hash values follow the same rule as source hash values: the cell
                        // must already be a byte[].
                        record.TargetHashValue = (byte[]) reader.GetValue(_targetHashValueColumnIndex);
                    }
                    if (!reader.IsDBNull(_targetTipServerItemColumnIndex)) {
                        record.TargetTipServerItem = Convert.ToString(reader.GetValue(_targetTipServerItemColumnIndex));
                    }
                    if (!reader.IsDBNull(_extensionColumnIndex)) {
                        record.Extension = Convert.ToString(reader.GetValue(_extensionColumnIndex));
                    }
                    if (!reader.IsDBNull(_rootStateItemIdColumnIndex)) {
                        record.RootStateItemId = Convert.ToInt32(reader.GetValue(_rootStateItemIdColumnIndex));
                    }
                    if (!reader.IsDBNull(_rootRenameItemIdColumnIndex)) {
                        record.RootRenameItemId = Convert.ToInt32(reader.GetValue(_rootRenameItemIdColumnIndex));
                    }

                    // After the length-th mapped row, reading stops unless a full count was
                    // requested with totalRecordCount 0. In that case the loop keeps reading only
                    // to move i to the last row.
                    if (i == length) {
                        if (0 != totalRecordCount) {
                            break;
                        }
                    }
                }
            }
            // i + startIndex equals the number of rows read. It is the true total only when
            // counting was on, because only then did the loop run to the end; otherwise -1 is
            // returned. Example: 7 rows with startIndex 10 and counting on gives i ending at -3, a
            // total of 7 and an empty array.
            totalRecordCount = 0 == totalRecordCount ? i + startIndex : -1;
            // ToArray with the element type produces a typed array. It is empty, never null, when
            // no row falls in the window.
            return (tbl_tmpPendingMergeRow[]) _recordList.ToArray(typeof(tbl_tmpPendingMergeRow));
        }

        /// <summary>
        /// Executes the command and loads all rows into a new DataTable, disposing the reader
        /// afterwards.
        /// </summary>
        protected DataTable MapRecordsToDataTable(IDbCommand command)
        {
            using (IDataReader reader = _db.ExecuteReader(command)) {
                return MapRecordsToDataTable(reader);
            }
        }
        
        /// <summary>
        /// Unlike MapRecords(IDataReader), this passes 0, so the whole result is read and counted,
        /// though the count is discarded. With length Int32.MaxValue, every row is read either way.
        /// </summary>
        protected DataTable MapRecordsToDataTable(IDataReader reader)
        {
            int totalRecordCount = 0;
            return MapRecordsToDataTable(reader, 0, Int32.MaxValue, ref totalRecordCount);
        }
        
        /// <summary>
        /// Uses the same paging arithmetic as MapRecords, but copies rows by position. GetValues
        /// fills the array in the reader's column order, and LoadDataRow puts value k into table
        /// column k. The reader's columns must therefore match CreateDataTable's columns in order
        /// and number, which SELECT * against this table is expected to give. Passing true to
        /// LoadDataRow accepts each row, so loaded rows start Unchanged.
        /// </summary>
        protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
        {
            if (0 > startIndex) {
                throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
            }
            if (0 > length) {
                throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
            }
            
            // FieldCount sizes the buffer from the reader, not from the table, so the reader and
            // the table must have the same number of columns.
            int fieldCount = reader.FieldCount;
            int i = -startIndex;
            DataTable table = CreateDataTable();
            // BeginLoadData suspends notifications, index upkeep and constraint checks until
            // EndLoadData. Rules such as the non-null key columns are therefore checked when
            // loading ends rather than row by row.
            table.BeginLoadData();
            // A single values buffer, sized from the reader, is refilled for every row.
            object[] values = new object[fieldCount];
            while (reader.Read()) {
                ++i;
                // Uses the same window test as MapRecords. With startIndex 1 and length 2, rows 2
                // and 3 are loaded.
                if (0 < i && i <= length) {
                    reader.GetValues(values);
                    table.LoadDataRow(values, true);
                    
                    if (i == length) {
                        if (0 != totalRecordCount) {
                            break;
                        }
                    }
                }
            }
            // Restores the checks suspended by BeginLoadData before the table is returned.
            table.EndLoadData();
            // Uses the same count rule as MapRecords: the real total only when totalRecordCount
            // came in as 0, otherwise -1.
            totalRecordCount = 0 == totalRecordCount ? i + startIndex : -1;
            return table;
        }

        /// <summary>
        /// Builds a row object from a DataRow's current values, looking up each column by name in
        /// the row's own table. That table must contain every column named here, as one from
        /// CreateDataTable does. Values are unboxed with direct casts, so each cell must hold
        /// exactly the declared type; for example, a long in an int column throws
        /// InvalidCastException. Null cells leave the property unassigned. Update(DataTable) uses
        /// this for Added and Modified rows.
        /// </summary>
        protected virtual tbl_tmpPendingMergeRow MapRow(DataRow row)
        {
            tbl_tmpPendingMergeRow mappedObject = new tbl_tmpPendingMergeRow();
            // Column lookups go through the row's own table, so the row must still belong to a
            // table when this runs.
            DataTable dataTable = row.Table;
            DataColumn column;
            
            // Unlike MapRecords, this checks even the key columns for null. A row with a null key
            // yields an object whose key properties were never set.
            column = dataTable.Columns[SpIdColumnName];
            if (!row.IsNull(column)) {
                mappedObject.SpId = (int) row[column];
            }
            column = dataTable.Columns[MappingIdColumnName];
            if (!row.IsNull(column)) {
                mappedObject.MappingId = (int) row[column];
            }
            column = dataTable.Columns[SourcePathColumnName];
            if (!row.IsNull(column)) {
                mappedObject.SourcePath = (string) row[column];
            }
            column = dataTable.Columns[SourceItemIdColumnName];
            if (!row.IsNull(column)) {
                mappedObject.SourceItemId = (int) row[column];
            }
            column = dataTable.Columns[SourcePendingChangeIdColumnName];
            if (!row.IsNull(column)) {
                mappedObject.SourcePendingChangeId = (int) row[column];
            }
            column = dataTable.Columns[TargetItemIdColumnName];
            if (!row.IsNull(column)) {
                mappedObject.TargetItemId = (int) row[column];
            }
            column = dataTable.Columns[SourceBasePathColumnName];
            if (!row.IsNull(column)) {
                mappedObject.SourceBasePath = (string) row[column];
            }
            column = dataTable.Columns[SourceMergeFromVersionColumnName];
            if (!row.IsNull(column)) {
                mappedObject.SourceMergeFromVersion = (int) row[column];
            }
            column = dataTable.Columns[SourceMergeToVersionColumnName];
            if (!row.IsNull(column)) {
                mappedObject.SourceMergeToVersion = (int) row[column];
            }
            column = dataTable.Columns[SourceRealMergeToVersionColumnName];
            if (!row.IsNull(column)) {
                mappedObject.SourceRealMergeToVersion = (int) row[column];
            }
            column = dataTable.Columns[SourceLastMergedVersionColumnName];
            if (!row.IsNull(column)) {
                mappedObject.SourceLastMergedVersion = (int) row[column];
            }
            column = dataTable.Columns[TargetLastMergedVersionColumnName];
            if (!row.IsNull(column)) {
                mappedObject.TargetLastMergedVersion = (int) row[column];
            }
            column = dataTable.Columns[VersionPendedColumnName];
            if (!row.IsNull(column)) {
                mappedObject.VersionPended = (int) row[column];
            }
            column = dataTable.Columns[TargetVersionToColumnName];
            if (!row.IsNull(column)) {
                mappedObject.TargetVersionTo = (int) row[column];
            }
            column = dataTable.Columns[TargetDeletionIdColumnName];
            if (!row.IsNull(column)) {
                mappedObject.TargetDeletionId = (int) row[column];
            }
            column = dataTable.Columns[SourceDeletionIdColumnName];
            if (!row.IsNull(column)) {
                mappedObject.SourceDeletionId = (int) row[column];
            }
            column = dataTable.Columns[PendingCommandColumnName];
            if (!row.IsNull(column)) {
                mappedObject.PendingCommand = (int) row[column];
            }
            column = dataTable.Columns[TargetChangesColumnName];
            if (!row.IsNull(column)) {
                mappedObject.TargetChanges = (int) row[column];
            }
            column = dataTable.Columns[LocalTargetChangesColumnName];
            if (!row.IsNull(column)) {
                mappedObject.LocalTargetChanges = (int) row[column];
            }
            column = dataTable.Columns[RenameParentMappingIdColumnName];
            if (!row.IsNull(column)) {
                mappedObject.RenameParentMappingId = (int) row[column];
            }
            column = dataTable.Columns[TargetServerItemColumnName];
            if (!row.IsNull(column)) {
                mappedObject.TargetServerItem = (string) row[column];
            }
            column = dataTable.Columns[TargetSourceServerItemColumnName];
            if (!row.IsNull(column)) {
                mappedObject.TargetSourceServerItem = (string) row[column];
            }
            column = dataTable.Columns[TargetLocalItemColumnName];
            if (!row.IsNull(column)) {
                mappedObject.TargetLocalItem = (string) row[column];
            }
            column = dataTable.Columns[TargetSourceLocalItemColumnName];
            if (!row.IsNull(column)) {
                mappedObject.TargetSourceLocalItem = (string) row[column];
            }
            column = dataTable.Columns[TargetRenameSourcePathColumnName];
            if (!row.IsNull(column)) {
                mappedObject.TargetRenameSourcePath = (string) row[column];
            }
            column = dataTable.Columns[LimboPathColumnName];
            if (!row.IsNull(column)) {
                mappedObject.LimboPath = (string) row[column];
            }
            column = dataTable.Columns[LockStatusColumnName];
            if (!row.IsNull(column)) {
                // Byte-sized columns must hold byte values in the DataTable, because an int stored
                // there would not unbox to byte.
                mappedObject.LockStatus = (byte) row[column];
            }
            column = dataTable.Columns[WasForcedColumnName];
            if (!row.IsNull(column)) {
                mappedObject.WasForced = (bool) row[column];
            }
            column = dataTable.Columns[IsResolvedColumnName];
            if (!row.IsNull(column)) {
                mappedObject.IsResolved = (bool) row[column];
            }
            column = dataTable.Columns[IsUndeleteErrorColumnName];
            if (!row.IsNull(column)) {
                mappedObject.IsUndeleteError = (bool) row[column];
            }
            column = dataTable.Columns[IsBaselessColumnName];
            if (!row.IsNull(column)) {
                mappedObject.IsBaseless = (bool) row[column];
            }
            column = dataTable.Columns[IsUnmappedBranchColumnName];
            if (!row.IsNull(column)) {
                mappedObject.IsUnmappedBranch = (bool) row[column];
            }
            column = dataTable.Columns[IsLabelToEmptyColumnName];
            if (!row.IsNull(column)) {
                mappedObject.IsLabelToEmpty = (bool) row[column];
            }
            column = dataTable.Columns[IsRenameCalcWarningColumnName];
            if (!row.IsNull(column)) {
                mappedObject.IsRenameCalcWarning = (bool) row[column];
            }
            column = dataTable.Columns[IsConflictColumnName];
            if (!row.IsNull(column)) {
                mappedObject.IsConflict = (bool) row[column];
            }
            column = dataTable.Columns[DeletionRootItemIdColumnName];
            if (!row.IsNull(column)) {
                mappedObject.DeletionRootItemId = (int) row[column];
            }
            column = dataTable.Columns[ConflictIdColumnName];
            if (!row.IsNull(column)) {
                mappedObject.ConflictId = (int) row[column];
            }
            column = dataTable.Columns[SourceItemTypeColumnName];
            if (!row.IsNull(column)) {
                mappedObject.SourceItemType = (byte) row[column];
            }
            column = dataTable.Columns[SourceEncodingColumnName];
            if (!row.IsNull(column)) {
                mappedObject.SourceEncoding = (int) row[column];
            }
            column = dataTable.Columns[SourceFileIdColumnName];
            if (!row.IsNull(column)) {
                mappedObject.SourceFileId = (int) row[column];
            }
            column = dataTable.Columns[SourceFileLengthColumnName];
            if (!row.IsNull(column)) {
                // File-length cells must hold long values, because an int would fail the unboxing
                // cast.
                mappedObject.SourceFileLength = (long) row[column];
            }
            column = dataTable.Columns[SourceHashValueColumnName];
            if (!row.IsNull(column)) {
                mappedObject.SourceHashValue = (byte[]) row[column];
            }
            column = dataTable.Columns[TargetItemTypeColumnName];
            if (!row.IsNull(column)) {
                mappedObject.TargetItemType = (byte) row[column];
            }
            column = dataTable.Columns[TargetEncodingColumnName];
            if (!row.IsNull(column)) {
                mappedObject.TargetEncoding = (int) row[column];
            }
            column = dataTable.Columns[TargetFileIdColumnName];
            if (!row.IsNull(column)) {
                mappedObject.TargetFileId = (int) row[column];
            }
            column = dataTable.Columns[TargetFileLengthColumnName];
            if (!row.IsNull(column)) {
                mappedObject.TargetFileLength = (long) row[column];
            }
            column = dataTable.Columns[TargetHashValueColumnName];
            if (!row.IsNull(column)) {
                mappedObject.TargetHashValue = (byte[]) row[column];
            }
            column = dataTable.Columns[TargetTipServerItemColumnName];
            if (!row.IsNull(column)) {
                mappedObject.TargetTipServerItem = (string) row[column];
            }
            column = dataTable.Columns[ExtensionColumnName];
            if (!row.IsNull(column)) {
                mappedObject.Extension = (string) row[column];
            }
            column = dataTable.Columns[RootStateItemIdColumnName];
            if (!row.IsNull(column)) {
                mappedObject.RootStateItemId = (int) row[column];
            }
            column = dataTable.Columns[RootRenameItemIdColumnName];
            if (!row.IsNull(column)) {
                mappedObject.RootRenameItemId = (int) row[column];
            }
            return mappedObject;
        }

        /// <summary>
        /// Defines the DataTable shape used by MapRecordsToDataTable. Column order matters, because
        /// rows are loaded by position and must line up with the columns SELECT * returns.
        /// AllowDBNull false mirrors the columns that MapRecords reads without DBNull checks.
        /// MaxLength caps the string columns at 260 or 520 characters.
        /// </summary>
        protected virtual DataTable CreateDataTable()
        {
            DataTable table = new DataTable();
            // TableName is set to the database table's name.
            table.TableName = "tbl_tmpPendingMerge";
            DataColumn column;
            
            column = table.Columns.Add(SpIdColumnName, typeof(int));
            column.AllowDBNull = false;
            
            column = table.Columns.Add(MappingIdColumnName, typeof(int));
            column.AllowDBNull = false;
            
            column = table.Columns.Add(SourcePathColumnName, typeof(string));
            column.MaxLength = 260;
            
            column = table.Columns.Add(SourceItemIdColumnName, typeof(int));
            
            column = table.Columns.Add(SourcePendingChangeIdColumnName, typeof(int));
            
            column = table.Columns.Add(TargetItemIdColumnName, typeof(int));
            
            column = table.Columns.Add(SourceBasePathColumnName, typeof(string));
            column.MaxLength = 260;
            
            column = table.Columns.Add(SourceMergeFromVersionColumnName, typeof(int));
            
            column = table.Columns.Add(SourceMergeToVersionColumnName, typeof(int));
            
            column = table.Columns.Add(SourceRealMergeToVersionColumnName, typeof(int));
            
            column = table.Columns.Add(SourceLastMergedVersionColumnName, typeof(int));
            
            column = table.Columns.Add(TargetLastMergedVersionColumnName, typeof(int));
            
            column = table.Columns.Add(VersionPendedColumnName, typeof(int));
            
            column = table.Columns.Add(TargetVersionToColumnName, typeof(int));
            
            column = table.Columns.Add(TargetDeletionIdColumnName, typeof(int));
            
            column = table.Columns.Add(SourceDeletionIdColumnName, typeof(int));
            
            column = table.Columns.Add(PendingCommandColumnName, typeof(int));
            
            column = table.Columns.Add(TargetChangesColumnName, typeof(int));
            
            // LocalTargetChanges is the only non-key integer column marked non-null.
            column = table.Columns.Add(LocalTargetChangesColumnName, typeof(int));
            column.AllowDBNull = false;
            
            column = table.Columns.Add(RenameParentMappingIdColumnName, typeof(int));
            
            column = table.Columns.Add(TargetServerItemColumnName, typeof(string));
            // The target path columns allow 520 characters, twice the 260 of the source path
            // columns.
            column.MaxLength = 520;
            
            column = table.Columns.Add(TargetSourceServerItemColumnName, typeof(string));
            column.MaxLength = 520;
            
            column = table.Columns.Add(TargetLocalItemColumnName, typeof(string));
            column.MaxLength = 520;
            
            column = table.Columns.Add(TargetSourceLocalItemColumnName, typeof(string));
            column.MaxLength = 520;
            
            column = table.Columns.Add(TargetRenameSourcePathColumnName, typeof(string));
            column.MaxLength = 520;
            
            column = table.Columns.Add(LimboPathColumnName, typeof(string));
            column.MaxLength = 520;
            
            column = table.Columns.Add(LockStatusColumnName, typeof(byte));
            
            // All eight flag columns are non-null booleans, matching Insert and Update, which
            // always send a value for them.
            column = table.Columns.Add(WasForcedColumnName, typeof(bool));
            column.AllowDBNull = false;
            
            column = table.Columns.Add(IsResolvedColumnName, typeof(bool));
            column.AllowDBNull = false;
            
            column = table.Columns.Add(IsUndeleteErrorColumnName, typeof(bool));
            column.AllowDBNull = false;
            
            column = table.Columns.Add(IsBaselessColumnName, typeof(bool));
            column.AllowDBNull = false;
            
            column = table.Columns.Add(IsUnmappedBranchColumnName, typeof(bool));
            column.AllowDBNull = false;
            
            column = table.Columns.Add(IsLabelToEmptyColumnName, typeof(bool));
            column.AllowDBNull = false;
            
            column = table.Columns.Add(IsRenameCalcWarningColumnName, typeof(bool));
            column.AllowDBNull = false;
            
            column = table.Columns.Add(IsConflictColumnName, typeof(bool));
            column.AllowDBNull = false;
            
            column = table.Columns.Add(DeletionRootItemIdColumnName, typeof(int));
            
            column = table.Columns.Add(ConflictIdColumnName, typeof(int));
            
            column = table.Columns.Add(SourceItemTypeColumnName, typeof(byte));
            
            column = table.Columns.Add(SourceEncodingColumnName, typeof(int));
            
            column = table.Columns.Add(SourceFileIdColumnName, typeof(int));
            
            column = table.Columns.Add(SourceFileLengthColumnName, typeof(long));
            
            // Hash columns hold byte[] values, with no MaxLength set.
            column = table.Columns.Add(SourceHashValueColumnName, typeof(byte[]));
            
            column = table.Columns.Add(TargetItemTypeColumnName, typeof(byte));
            
            column = table.Columns.Add(TargetEncodingColumnName, typeof(int));
            
            column = table.Columns.Add(TargetFileIdColumnName, typeof(int));
            
            column = table.Columns.Add(TargetFileLengthColumnName, typeof(long));
            
            column = table.Columns.Add(TargetHashValueColumnName, typeof(byte[]));
            
            column = table.Columns.Add(TargetTipServerItemColumnName, typeof(string));
            // TargetTipServerItem and Extension use 260, like the source paths, rather than the
            // 520 of the other target path columns.
            column.MaxLength = 260;
            
            column = table.Columns.Add(ExtensionColumnName, typeof(string));
            column.MaxLength = 260;
            
            column = table.Columns.Add(RootStateItemIdColumnName, typeof(int));
            
            column = table.Columns.Add(RootRenameItemIdColumnName, typeof(int));
            
            // Returns the table empty; MapRecordsToDataTable adds the rows.
            return table;
        }

        /// <summary>
        /// Binds one parameter, with the DbType chosen from its column name, and returns it. Every
        /// column constant has a case, and any other name throws ArgumentException, so a new column
        /// needs a case added here. The types are Int64 for file lengths, Byte for lock status and
        /// item types, Boolean for the flags, String for paths and Extension, Binary for hashes,
        /// and Int32 for every other integer column.
        /// </summary>
        protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
        {
            IDbDataParameter param;
            // C# allows switching on const strings, so the cases can name the constants directly.
            switch (paramName)
            {
                case SpIdColumnName:
                    // Each case passes the caller's value through unchanged; only the DbType
                    // differs between cases. Where needed, Insert and Update have already swapped
                    // in DBNull.Value before calling.
                    param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
                    break;
                case MappingIdColumnName:
                    param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
                    break;
                case SourcePathColumnName:
                    param = _db.AddParameter(cmd, paramName, DbType.String, value);
                    break;
                case SourceItemIdColumnName:
                    param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
                    break;
                case SourcePendingChangeIdColumnName:
                    param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
                    break;
                case TargetItemIdColumnName:
                    param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
                    break;
                case SourceBasePathColumnName:
                    param = _db.AddParameter(cmd, paramName, DbType.String, value);
                    break;
                case SourceMergeFromVersionColumnName:
                    param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
                    break;
                case SourceMergeToVersionColumnName:
                    param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
                    break;
                case SourceRealMergeToVersionColumnName:
                    param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
                    break;
                case SourceLastMergedVersionColumnName:
                    param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
                    break;
                case TargetLastMergedVersionColumnName:
                    param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
                    break;
                case VersionPendedColumnName:
                    param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
                    break;
                case TargetVersionToColumnName:
                    param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
                    break;
                case TargetDeletionIdColumnName:
                    param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
                    break;
                case SourceDeletionIdColumnName:
                    param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
                    break;
                case PendingCommandColumnName:
                    param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
                    break;
                case TargetChangesColumnName:
                    param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
                    break;
                case LocalTargetChangesColumnName:
                    param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
                    break;
                case RenameParentMappingIdColumnName:
                    param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
                    break;
                case TargetServerItemColumnName:
                    param = _db.AddParameter(cmd, paramName, DbType.String, value);
                    break;
                case TargetSourceServerItemColumnName:
                    param = _db.AddParameter(cmd, paramName, DbType.String, value);
                    break;
                case TargetLocalItemColumnName:
                    param = _db.AddParameter(cmd, paramName, DbType.String, value);
                    break;
                case TargetSourceLocalItemColumnName:
                    param = _db.AddParameter(cmd, paramName, DbType.String, value);
                    break;
                case TargetRenameSourcePathColumnName:
                    param = _db.AddParameter(cmd, paramName, DbType.String, value);
                    break;
                case LimboPathColumnName:
                    param = _db.AddParameter(cmd, paramName, DbType.String, value);
                    break;
                case LockStatusColumnName:
                    param = _db.AddParameter(cmd, paramName, DbType.Byte, value);
                    break;
                case WasForcedColumnName:
                    param = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
                    break;
                case IsResolvedColumnName:
                    param = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
                    break;
                case IsUndeleteErrorColumnName:
                    param = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
                    break;
                case IsBaselessColumnName:
                    param = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
                    break;
                case IsUnmappedBranchColumnName:
                    param = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
                    break;
                case IsLabelToEmptyColumnName:
                    param = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
                    break;
                case IsRenameCalcWarningColumnName:
                    param = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
                    break;
                case IsConflictColumnName:
                    param = _db.AddParameter(cmd, paramName, DbType.Boolean, value);
                    break;
                case DeletionRootItemIdColumnName:
                    param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
                    break;
                case ConflictIdColumnName:
                    param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
                    break;
                case SourceItemTypeColumnName:
                    param = _db.AddParameter(cmd, paramName, DbType.Byte, value);
                    break;
                case SourceEncodingColumnName:
                    param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
                    break;
                case SourceFileIdColumnName:
                    param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
                    break;
                case SourceFileLengthColumnName:
                    param = _db.AddParameter(cmd, paramName, DbType.Int64, value);
                    break;
                case SourceHashValueColumnName:
                    param = _db.AddParameter(cmd, paramName, DbType.Binary, value);
                    break;
                case TargetItemTypeColumnName:
                    param = _db.AddParameter(cmd, paramName, DbType.Byte, value);
                    break;
                case TargetEncodingColumnName:
                    param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
                    break;
                case TargetFileIdColumnName:
                    param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
                    break;
                case TargetFileLengthColumnName:
                    param = _db.AddParameter(cmd, paramName, DbType.Int64, value);
                    break;
                case TargetHashValueColumnName:
                    param = _db.AddParameter(cmd, paramName, DbType.Binary, value);
                    break;
                case TargetTipServerItemColumnName:
                    param = _db.AddParameter(cmd, paramName, DbType.String, value);
                    break;
                case ExtensionColumnName:
                    param = _db.AddParameter(cmd, paramName, DbType.String, value);
                    break;
                case RootStateItemIdColumnName:
                    param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
                    break;
                case RootRenameItemIdColumnName:
                    param = _db.AddParameter(cmd, paramName, DbType.Int32, value);
                    break;
                // Reached for any name not listed above, including a column name spelled with
                // different letter case, because string switch matching is case-sensitive.
                default:
                    throw new ArgumentException("Unknown parameter name (" + paramName + ").");
            }
            return param;
        }
    }
}
