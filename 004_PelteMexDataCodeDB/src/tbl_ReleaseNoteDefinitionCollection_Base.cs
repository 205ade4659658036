/*
 * Reads and writes rows of the [dbo].[tbl_ReleaseNoteDefinition] table through a TfsVersionControl
 * object, keyed on the string pair AssociatedItem and FieldName. Selects are built by
 * CreateGetCommand and mapped either into typed rows by MapRecords or into a DataTable from
 * CreateDataTable, with the same skip, take and count rules in both. Inserts, updates and deletes
 * pass every value through AddParameter, which sets the DbType by column name. Update(DataTable)
 * walks a table's changed rows and sends each through the single-row writes.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Security.Cryptography;

namespace PelteMex.Data.CodeDB
{
	#region tbl_ReleaseNoteDefinitionCollection

	/// <summary>
	/// Summary description for tbl_ReleaseNoteDefinition.
	/// </summary>
	public abstract class tbl_ReleaseNoteDefinitionCollection_Base
	{
		#region Member Variables

		private TfsVersionControl _db;

		#endregion Member Variables

		#region Database and DataTable Columns

		/// <summary>
		/// These constants are at once reader column names, DataTable column names and the only
		/// parameter names AddParameter accepts.
		/// </summary>
		public const String AssociatedItemColumnName = "AssociatedItem";
		public const String FieldNameColumnName = "FieldName";
		public const String RequiredColumnName = "Required";
		public const String DisplayOrderColumnName = "DisplayOrder";
		#endregion

		public tbl_ReleaseNoteDefinitionCollection_Base(TfsVersionControl db)
		{
			_db = db;
		}

		protected TfsVersionControl Database
		{
			get { return _db; }
		}
		
		#region Standard Data Selection Methods
		
		public virtual tbl_ReleaseNoteDefinitionRow[] GetAll()
		{
			return MapRecords(CreateGetAllCommand());
		}

		public virtual DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable(CreateGetAllCommand());
		}

		protected virtual IDbCommand CreateGetAllCommand()
		{
			return CreateGetCommand(null,null);
		}

		/// <summary>
		/// A length of 1 and a count of -1 let reading stop at the first match; returns null when
		/// nothing matches.
		/// </summary>
		public tbl_ReleaseNoteDefinitionRow GetRow(string whereSql)
		{
			int totalRowCount = -1;
			tbl_ReleaseNoteDefinitionRow[] rows = GetAsArray(whereSql, null, 0, 1, ref totalRowCount);
			return rows.Length == 0 ? null : rows[0];
		}


		public tbl_ReleaseNoteDefinitionRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int totalRowCount = -1;
			return GetAsArray(whereSql, orderBySql, 0, Int32.MaxValue, ref totalRowCount);
		}

		/// <summary>
		/// Skips startIndex matching rows and returns up to length. Only a totalRecordCount of 0 on
		/// entry makes it read to the end and return the full match count; otherwise it comes back
		/// as -1.
		/// </summary>
		public virtual tbl_ReleaseNoteDefinitionRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
			}
		}

		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			int totalRowCount = -1;
			return GetAsDataTable(whereSql, orderBySql, 0, Int32.MaxValue, ref totalRowCount);
		}

		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
			{
				return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
			}
		}

		/// <summary>
		/// The where and order-by text is appended unchanged; null or empty omits the clause.
		/// </summary>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			String sql = @"SELECT * FROM [dbo].[tbl_ReleaseNoteDefinition]";
			if (null != whereSql && 0 < whereSql.Length) sql += " WHERE " + whereSql;
			if (null != orderBySql && 0 < orderBySql.Length) sql += " ORDER BY " + orderBySql;
			return _db.CreateCommand(sql);
		}

		/// <summary>
		/// Values go in as named placeholders whose parameters are added after the command is
		/// built; returns the first match or null.
		/// </summary>
		public virtual tbl_ReleaseNoteDefinitionRow GetByPrimaryKey(String associatedItem, String fieldName)
		{
			String whereSql = "[AssociatedItem]=" + _db.CreateSqlParameterName(AssociatedItemColumnName) + " AND [FieldName]=" + _db.CreateSqlParameterName(FieldNameColumnName);
			
			IDbCommand command = CreateGetCommand(whereSql, null);
			AddParameter(command, AssociatedItemColumnName, associatedItem);
			AddParameter(command, FieldNameColumnName, fieldName);
			tbl_ReleaseNoteDefinitionRow[] rows = MapRecords(command);
			return rows.Length == 0 ? null : rows[0];
		}

		#endregion Standard Data Selection Methods

		#region Standard Data Modification Methods

		/// <summary>
		/// All four columns are sent, with DisplayOrder as DBNull when the row marks it null.
		/// </summary>
		public virtual void Insert(tbl_ReleaseNoteDefinitionRow value)
		{
			String sql = @"INSERT INTO [dbo].[tbl_ReleaseNoteDefinition] ([AssociatedItem], [FieldName], [Required], [DisplayOrder]) VALUES (" +
				_db.CreateSqlParameterName(AssociatedItemColumnName) + ", " +
				_db.CreateSqlParameterName(FieldNameColumnName) + ", " +
				_db.CreateSqlParameterName(RequiredColumnName) + ", " +
				_db.CreateSqlParameterName(DisplayOrderColumnName) + ")";
		
			IDbCommand command = _db.CreateCommand(sql);
			AddParameter(command, AssociatedItemColumnName, value.AssociatedItem);
			AddParameter(command, FieldNameColumnName, value.FieldName);
			AddParameter(command, RequiredColumnName, value.Required);
			AddParameter(command, DisplayOrderColumnName, value.IsDisplayOrderNull ? DBNull.Value : (Object)value.DisplayOrder);
			command.ExecuteNonQuery();
		}

		/// <summary>
		/// Changes only Required and DisplayOrder; the two key strings pick the row. Returns false
		/// when no row has that key.
		/// </summary>
		public virtual bool Update(tbl_ReleaseNoteDefinitionRow value)
		{
			String sql = @"UPDATE [dbo].[tbl_ReleaseNoteDefinition] SET [Required]=" + _db.CreateSqlParameterName(RequiredColumnName) +
				", [DisplayOrder]=" + _db.CreateSqlParameterName(DisplayOrderColumnName) + " WHERE [AssociatedItem]=" + _db.CreateSqlParameterName(AssociatedItemColumnName) +
				" AND [FieldName]=" + _db.CreateSqlParameterName(FieldNameColumnName);
		
			IDbCommand command = _db.CreateCommand(sql);
			// Parameters follow the order of their placeholders in the SQL text, so binding holds
			// even for positional placeholders.
			AddParameter(command, RequiredColumnName, value.Required);
			AddParameter(command, DisplayOrderColumnName, value.IsDisplayOrderNull ? DBNull.Value : (Object)value.DisplayOrder);
			AddParameter(command, AssociatedItemColumnName, value.AssociatedItem);
			AddParameter(command, FieldNameColumnName, value.FieldName);

			int rows = command.ExecuteNonQuery();
			return 0 != rows;
		}

		public void Update(DataTable table)
		{
			Update(table, true);
		}

		/// <summary>
		/// Reverse order matters because AcceptChanges on a Deleted row removes it from Rows and
		/// would shift the rows still to visit. Unchanged rows are left alone, and with
		/// acceptChanges false every change stays pending and is sent again by a later call.
		/// </summary>
		public virtual void Update(DataTable table, bool acceptChanges)
		{
			DataRowCollection rows = table.Rows;
			for (int i = rows.Count - 1; 0 <= i; i--)
			{
				DataRow row = rows[i];
				switch (row.RowState)
				{
					case DataRowState.Added:
					{
						Insert(MapRow(row));
						if (acceptChanges) row.AcceptChanges();
						break;
					}
					case DataRowState.Deleted:
					{
						/*
						 * Setting this will allow the delete if we use it
						 * but will result in an exception for all others
						 */
						row.RejectChanges();
						// The key is read only after RejectChanges restores the deleted values;
						// the finally marks the row Deleted again even if the database call fails.
						try
						{
							DeleteByPrimaryKey((String)row[AssociatedItemColumnName], (String)row[FieldNameColumnName]);
						}
						finally
						{
							/* 
							 * The Data Adapter does the same as we just did if it deals 
							 * with deleted rows - sets them to detached
							 */
							row.Delete();
						}
						if (acceptChanges) row.AcceptChanges();
						break;
					}
					case DataRowState.Modified:
					{
						Update(MapRow(row));
						if (acceptChanges) row.AcceptChanges();
						break;
					}
				}
			}
	
		}


		#region Strongly Typed Parameter Methods

        /// <summary>
        /// Uses only AssociatedItem and FieldName from value.
        /// </summary>
        public bool Delete(tbl_ReleaseNoteDefinitionRow value)
        {
            return DeleteByPrimaryKey(
                value.AssociatedItem, value.FieldName);
        }

		public virtual bool DeleteByPrimaryKey(String associatedItem, String fieldName)
		{
			String whereSql = "[AssociatedItem]=" + _db.CreateSqlParameterName(AssociatedItemColumnName) + " AND [FieldName]=" + _db.CreateSqlParameterName(FieldNameColumnName);
			
			IDbCommand command = CreateDeleteCommand(whereSql);
			AddParameter(command, AssociatedItemColumnName, associatedItem);
			AddParameter(command, FieldNameColumnName, fieldName);
			int rows = command.ExecuteNonQuery();
			return 0 < rows;
		}

		#endregion Strongly Typed Parameter Methods

		#endregion Standard Data Modification Methods

		#region Special Data Modification Methods
		
		/// <summary>
		/// Raw SQL condition; null or empty removes every row. Returns the count removed.
		/// </summary>
		public int Delete(string whereSql)
		{
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}

		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			String sql = @"DELETE FROM [dbo].[tbl_ReleaseNoteDefinition]";
			if (null != whereSql && 0 < whereSql.Length) sql += " WHERE " + whereSql;
			return _db.CreateCommand(sql);
		}

		public int DeleteAll()
		{
			return Delete("");
		}
		
		#endregion Special Data Modification Methods
	
		#region Map To Array

		protected tbl_ReleaseNoteDefinitionRow[] MapRecords(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecords(reader);
			}
		}

		protected tbl_ReleaseNoteDefinitionRow[] MapRecords(IDataReader reader)
		{
			int totalRowCount = -1;
			return MapRecords(reader, 0, Int32.MaxValue, ref totalRowCount);
		}

		/// <summary>
		/// A row is kept when currentIndex, which starts at -startIndex, reaches 1..length after
		/// its increment. Example: startIndex 0 and length 5 over 3 rows keep all three at 1, 2 and
		/// 3; the break at 5 is never hit, and a requested total reports 3 + 0 = 3.
		/// </summary>
		protected virtual tbl_ReleaseNoteDefinitionRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (0 > startIndex) throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (0 > length) throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
		
			// Ordinals are resolved once; a missing column makes GetOrdinal throw before any row
			// is read.
			int associatedItem_index = reader.GetOrdinal(AssociatedItemColumnName);
			int fieldName_index = reader.GetOrdinal(FieldNameColumnName);
			int required_index = reader.GetOrdinal(RequiredColumnName);
			int displayOrder_index = reader.GetOrdinal(DisplayOrderColumnName);
			ArrayList records = new ArrayList();
			int currentIndex = -startIndex;
			while (reader.Read())
			{
				currentIndex ++;
				if (0 < currentIndex && currentIndex <= length)
				{
					tbl_ReleaseNoteDefinitionRow record = new tbl_ReleaseNoteDefinitionRow();
					records.Add(record);

					// AssociatedItem, FieldName and Required are converted without a null check;
					// DisplayOrder is set only when the reader holds a value.
					record.AssociatedItem = Convert.ToString(reader.GetValue(associatedItem_index));
					record.FieldName = Convert.ToString(reader.GetValue(fieldName_index));
					record.Required = Convert.ToBoolean(reader.GetValue(required_index));
					if (!reader.IsDBNull(displayOrder_index))
						record.DisplayOrder = Convert.ToInt32(reader.GetValue(displayOrder_index));

					// Breaking here avoids reading past the page, but not when a total was
					// requested.
					if (currentIndex == length && 0 != totalRecordCount) break;
				}
			}

			totalRecordCount = 0 == totalRecordCount ? currentIndex + startIndex : -1;
			return (tbl_ReleaseNoteDefinitionRow[])records.ToArray(typeof(tbl_ReleaseNoteDefinitionRow));
		}

		#endregion

		#region Map To DataTable

		protected DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
			{
				return MapRecordsToDataTable(reader);
			}
		}

		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			// A count of 0 forces reading to the end, and the count is then thrown away.
			int totalRowCount = 0;
			return MapRecordsToDataTable(reader, 0, Int32.MaxValue, ref totalRowCount);
		}

		/// <summary>
		/// GetValues fills the buffer in result-set order and LoadDataRow places it by column
		/// position, so SELECT * must return columns in the order CreateDataTable defines them.
		/// </summary>
		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if (0 > startIndex) throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			if (0 > length) throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
		
			int fieldCount = reader.FieldCount;
			int currentIndex = -startIndex;
			
			DataTable table = CreateDataTable();
			// Constraint checks such as the length limits and non-null columns wait until
			// EndLoadData, which may then throw.
			table.BeginLoadData();
			Object[] values = new Object[fieldCount];
			while (reader.Read())
			{
				currentIndex ++;
				if (0 < currentIndex && currentIndex <= length)
				{
					reader.GetValues(values);
					// true loads each row as Unchanged, so the table holds no pending changes for
					// Update(DataTable).
					table.LoadDataRow(values, true);
					if (currentIndex == length && 0 != totalRecordCount) break;
				}
			}
			table.EndLoadData();

			totalRecordCount = 0 == totalRecordCount ? currentIndex + startIndex : -1;
			
			return table;
		}

		#endregion

		#region Row - Data Mapping

		/// <summary>
		/// A null cell leaves the matching property unset. Direct casts need each cell to hold
		/// exactly a string, bool or int, which tables from CreateDataTable do.
		/// </summary>
		protected virtual tbl_ReleaseNoteDefinitionRow MapRow(DataRow row)
		{
			tbl_ReleaseNoteDefinitionRow mappedObject = new tbl_ReleaseNoteDefinitionRow();
			DataTable dataTable = row.Table;
			DataColumn dataColumn;
			
			// AssociatedItem
			dataColumn = dataTable.Columns[AssociatedItemColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.AssociatedItem = (string)row[dataColumn];
			// FieldName
			dataColumn = dataTable.Columns[FieldNameColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.FieldName = (string)row[dataColumn];
			// Required
			dataColumn = dataTable.Columns[RequiredColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.Required = (bool)row[dataColumn];
			// DisplayOrder
			dataColumn = dataTable.Columns[DisplayOrderColumnName];
			if (!row.IsNull(dataColumn))
				mappedObject.DisplayOrder = (int)row[dataColumn];
			
			return mappedObject;
		}


		#endregion

		#region Create DataTable

		/// <summary>
		/// Column order here fixes the positional load in MapRecordsToDataTable. The two strings
		/// carry length limits that DataColumn enforces when values are set, and only DisplayOrder
		/// allows nulls.
		/// </summary>
		protected virtual DataTable CreateDataTable()
		{
			DataTable table = new DataTable();
			table.TableName = "tbl_ReleaseNoteDefinition";

			DataColumn column;
			column = table.Columns.Add(AssociatedItemColumnName, typeof(String));
		        column.MaxLength = 260;
		column.AllowDBNull = false;
			column = table.Columns.Add(FieldNameColumnName, typeof(String));
		        column.MaxLength = 64;
		column.AllowDBNull = false;
            column = table.Columns.Add(RequiredColumnName, typeof(bool));
			column.AllowDBNull = false;
			column = table.Columns.Add(DisplayOrderColumnName, typeof(int));
			
			return table;
		}

		#endregion
	
		#region Add Parameter

		/// <summary>
		/// The column name chooses the DbType, and any name outside the four constants throws
		/// ArgumentException.
		/// </summary>
		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			switch (paramName)
			{
				case AssociatedItemColumnName:
					return _db.AddParameter(cmd,paramName,DbType.String,value);
		
				case FieldNameColumnName:
					return _db.AddParameter(cmd,paramName,DbType.String,value);
		
				case RequiredColumnName:
					return _db.AddParameter(cmd,paramName,DbType.Boolean,value);
				case DisplayOrderColumnName:
					return _db.AddParameter(cmd,paramName,DbType.Int32,value);
		
				default:
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}
		}

		#endregion
	}

	#endregion tbl_ReleaseNoteDefinitionCollection
}
