/*
 * Reads and writes rows of [dbo].[tbl_security_projects], whose pid key is assigned by the
 * database. CreateGetCommand and CreateDeleteCommand build queries and deletes from
 * caller-supplied WHERE and ORDER BY text, while key lookups, inserts and updates bind values
 * through AddParameter. Insert reads the new pid back onto the row object, and Update(DataTable)
 * copies that pid into the DataTable row in place of the negative placeholder from
 * CreateDataTable's auto-increment column. Mapping to row objects or DataTables can page through a
 * reader and count the total, and uri_hash is carried as nullable throughout.
 */
using System;
using System.Data;
using System.Collections;

namespace PelteMex.Data.IntegrationDB
{
	/// <summary>
	///  This is a collection class to deal with a list of tbl_security_projects rows.
	/// </summary>
	[ Serializable() ]
	public abstract class tbl_security_projectsCollection_Base
	{
		/// <summary>
		/// Database column names, used for reader ordinals and as DataTable captions; the DataTable
		/// columns are named Pid, Uri and Uri_hash.
		/// </summary>
		public const string PidColumnName = "pid";
		public const string UriColumnName = "uri";
		public const string Uri_hashColumnName = "uri_hash";

		private TfsIntegration _db;

		public tbl_security_projectsCollection_Base(TfsIntegration db)
		{
			_db = db;
		}

		protected TfsIntegration Database { get { return _db; } }
		
		public virtual tbl_security_projectsRow[] GetAll()
		{
			return MapRecords(CreateGetAllCommand());
		}

		public virtual DataTable GetAllAsDataTable()
		{
			return MapRecordsToDataTable(CreateGetAllCommand());
		}

		protected virtual IDbCommand CreateGetAllCommand()
		{
			return CreateGetCommand(null, null);
		}

		public tbl_security_projectsRow GetRow(string whereSql)
		{
			int count = -1;
			// Length 1 with a non-zero count stops reading after the first row; null is returned
			// when nothing matches.
			tbl_security_projectsRow[] rows = GetAsArray(whereSql, null, 0, 1, ref count);
			if (0 < rows.Length)
				return rows[0];
			return null;
		}

		public tbl_security_projectsRow[] GetAsArray(string whereSql, string orderBySql)
		{
			int count = -1;
			return GetAsArray(whereSql, orderBySql, 0, int.MaxValue, ref count);
		}

		public virtual tbl_security_projectsRow[] GetAsArray(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
				return MapRecords(reader, startIndex, length, ref totalRecordCount);
		}

		public DataTable GetAsDataTable(string whereSql, string orderBySql)
		{
			int count = -1;
			return GetAsDataTable(whereSql, orderBySql, 0, int.MaxValue, ref count);
		}

		public virtual DataTable GetAsDataTable(string whereSql, string orderBySql, int startIndex, int length, ref int totalRecordCount)
		{
			// The reader is disposed when mapping returns.
			using (IDataReader reader = _db.ExecuteReader(CreateGetCommand(whereSql, orderBySql)))
				return MapRecordsToDataTable(reader, startIndex, length, ref totalRecordCount);
		}

		/// <summary>
		/// A null or empty argument omits its clause; otherwise the text is appended as passed, for
		/// example ("[uri_hash]=5", null) gives SELECT * FROM [dbo].[tbl_security_projects] WHERE
		/// [uri_hash]=5.
		/// </summary>
		protected virtual IDbCommand CreateGetCommand(string whereSql, string orderBySql)
		{
			string commandText = "SELECT * FROM [dbo].[tbl_security_projects]";
			if (whereSql != null && 0 < whereSql.Length) commandText += " WHERE " + whereSql;
			if (orderBySql != null && 0 < orderBySql.Length) commandText += " ORDER BY " + orderBySql;
			
			return _db.CreateCommand(commandText);
		}

		public virtual tbl_security_projectsRow GetByPrimaryKey(int pid)
		{
			// pid alone is the key; the first mapped row is returned, or null.
			String whereSql = "[pid]=" + _db.CreateSqlParameterName("Pid");
			IDbCommand cmd = CreateGetCommand(whereSql, null);
			AddParameter(cmd, "Pid", pid);
			tbl_security_projectsRow[] rows = MapRecords(cmd);

			if (0 < rows.Length) return rows[0];
			return null;
		}


		public virtual void Insert(tbl_security_projectsRow value)
		{
			// pid is left out so the database assigns it, and the appended SELECT @@IDENTITY
			// returns that value from the same command through ExecuteScalar.
			string commandText = "INSERT INTO [dbo].[tbl_security_projects] ([uri], [uri_hash]) VALUES (" +
				_db.CreateSqlParameterName("Uri") + ", " +
				_db.CreateSqlParameterName("Uri_hash") + ");" +
				"SELECT @@IDENTITY";
			IDbCommand cmd = _db.CreateCommand(commandText);
			AddParameter(cmd, "Uri", value.Uri);
			// A row flagged null for uri_hash sends DBNull.Value; the cast to object lets both
			// branches share one type.
			AddParameter(cmd, "Uri_hash", value.IsUri_hashNull ? DBNull.Value : (object) value.Uri_hash );
			// Overwrites the row object's Pid, so after Insert the caller holds the stored key;
			// Convert.ToInt32 accepts whatever numeric type the scalar comes back as.
			value.Pid = Convert.ToInt32(cmd.ExecuteScalar());
		}


		public virtual bool Update(tbl_security_projectsRow value)
		{
			// Sets uri and uri_hash on the row whose pid matches, so pid itself cannot change
			// here; the result is true when a row matched.
			string commandText = "UPDATE [dbo].[tbl_security_projects] SET [uri]=" + _db.CreateSqlParameterName("Uri") + ", " +
				"[uri_hash]=" + _db.CreateSqlParameterName("Uri_hash") + 
				" WHERE [pid]=" + _db.CreateSqlParameterName("Pid");
			IDbCommand cmd = _db.CreateCommand(commandText);
			AddParameter(cmd, "Uri", value.Uri);
			AddParameter(cmd, "Uri_hash", value.IsUri_hashNull ? DBNull.Value : (object) value.Uri_hash );
			AddParameter(cmd, "Pid", value.Pid);
			int count = cmd.ExecuteNonQuery();
			return (0 != count);
		}


		public void Update(DataTable table)
		{
			Update(table, true);
		}

		public virtual void Update(DataTable table, bool acceptChanges)
		{
			DataRowCollection rows = table.Rows;
			// Walks backwards because accepting a Deleted row removes it from Rows, which would
			// shift the indexes of later rows.
			for (int i = rows.Count - 1; 0 <= i; --i)
			{
				DataRow row = rows[i];
				switch (row.RowState)
				{
					case DataRowState.Added:
						// MapRow also copies the placeholder Pid, but Insert does not send it.
						tbl_security_projectsRow added = MapRow(row);
						Insert(added);
						// Pid is ReadOnly in CreateDataTable, so the flag is lifted just long
						// enough to put the database pid in place of the placeholder and is then
						// restored to its earlier value; a new row shown with Pid -1 ends up
						// holding the identity value that Insert read back.
						bool idReadOnly = table.Columns["Pid"].ReadOnly;
						table.Columns["Pid"].ReadOnly = false;
						row["Pid"] = added.Pid;
						table.Columns["Pid"].ReadOnly = idReadOnly;
						if (acceptChanges) row.AcceptChanges();
						break;
					case DataRowState.Deleted:
						// The key of a Deleted row can only be read after RejectChanges; finally
						// marks the row Deleted again even if the database delete throws.
						row.RejectChanges();
						try
						{
							DeleteByPrimaryKey((int) row["Pid"]);
						}
						finally
						{
							row.Delete();
						}
						if (acceptChanges)
							row.AcceptChanges();						
						break;
					case DataRowState.Modified:
						// The row is matched by its current Pid; since Pid is ReadOnly in tables
						// from CreateDataTable, that is normally the loaded key.
						Update(MapRow(row));
						if (acceptChanges)
							row.AcceptChanges();						
						break;
					default:
						// ignore unchanged and detached rows
						break;
				}	
			}
		}

		public bool Delete(tbl_security_projectsRow value)
		{
			return DeleteByPrimaryKey(value.Pid);
		}

		public virtual bool DeleteByPrimaryKey(int pid)
		{
			String whereSql = "[pid]=" + _db.CreateSqlParameterName("Pid");
			IDbCommand cmd = CreateDeleteCommand(whereSql);
			AddParameter(cmd, "Pid", pid);
			int count = cmd.ExecuteNonQuery();
			// True when any row was removed.
			return (0 < count);
		}

		public int Delete(string whereSql)
		{
			// A null or empty whereSql deletes every row; the result is the number of rows
			// removed.
			return CreateDeleteCommand(whereSql).ExecuteNonQuery();
		}

		protected virtual IDbCommand CreateDeleteCommand(string whereSql)
		{
			string commandText = "DELETE FROM [dbo].[tbl_security_projects]";
			if (whereSql != null && 0 < whereSql.Length) commandText += " WHERE " + whereSql;

			return _db.CreateCommand(commandText);
		}

		public int DeleteAll()
		{
			return Delete(""); // this will cause CreateDeleteCommand to NOT include the WHERE clause
		}

		protected tbl_security_projectsRow[] MapRecords(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
				return MapRecords(reader);
		}

		protected tbl_security_projectsRow[] MapRecords(IDataReader reader)
		{
			// -1 skips the total count.
			int totalRecordCount = -1;
			
			return MapRecords(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		protected virtual tbl_security_projectsRow[] MapRecords(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if(0 > startIndex)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			
			if(0 > length)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			
			System.Collections.ArrayList recordList = new System.Collections.ArrayList();

			int pidColumnIndex = reader.GetOrdinal(PidColumnName);
			int uriColumnIndex = reader.GetOrdinal(UriColumnName);
			int uri_hashColumnIndex = reader.GetOrdinal(Uri_hashColumnName);

			// Skip rows before first desired row
			int recordIndex = -startIndex;
			// With startIndex 0 and length 20 over 50 rows, rows 1 to 20 are kept; a non-zero
			// incoming count stops the loop at recordIndex 20, otherwise all 50 are read and 50 is
			// reported.
			while (reader.Read())
			{
				recordIndex++;
				if( 0 < recordIndex && recordIndex <= length)
				{
					tbl_security_projectsRow record = new tbl_security_projectsRow();
					recordList.Add(record);
                    
					// pid and uri are read without null checks; uri_hash is checked with IsDBNull
					// and left unset when it is null.
					record.Pid = Convert.ToInt32(reader.GetValue(pidColumnIndex));
					record.Uri = Convert.ToString(reader.GetValue(uriColumnIndex));
					if (!reader.IsDBNull(uri_hashColumnIndex))
						record.Uri_hash = Convert.ToInt32(reader.GetValue(uri_hashColumnIndex));
					if(recordIndex == length && 0 != totalRecordCount)
						break;
				}
			}
		
			// Only an incoming 0 asks for a count; any other value comes back as -1.
			totalRecordCount = 0 == totalRecordCount ? recordIndex + startIndex : -1;
			return (tbl_security_projectsRow[]) recordList.ToArray(typeof (tbl_security_projectsRow));
		}

		protected DataTable MapRecordsToDataTable(IDbCommand command)
		{
			using (IDataReader reader = _db.ExecuteReader(command))
				return MapRecordsToDataTable(reader);
		}

		protected DataTable MapRecordsToDataTable(IDataReader reader)
		{
			// 0 requests the row count, which this overload discards.
			int totalRecordCount = 0;
			
			return MapRecordsToDataTable(reader, 0, int.MaxValue, ref totalRecordCount);
		}

		protected virtual DataTable MapRecordsToDataTable(IDataReader reader, int startIndex, int length, ref int totalRecordCount)
		{
			if(0 > startIndex)
				throw new ArgumentOutOfRangeException("startIndex", startIndex, "StartIndex cannot be less than zero.");
			
			if(0 > length)
				throw new ArgumentOutOfRangeException("length", length, "Length cannot be less than zero.");
			
			int fieldCount = reader.FieldCount;
			// Skip rows before first desired row
			int recordIndex = -startIndex;
			DataTable table = CreateDataTable();
			table.BeginLoadData();
			// Values land in the table columns by position, so SELECT * must return its columns in
			// the order Pid, Uri, Uri_hash.
			object[] values = new object[fieldCount];
			while (reader.Read())
			{
				recordIndex++;
				if( 0 < recordIndex && recordIndex <= length)
				{
					reader.GetValues(values);
					// Each row is accepted on load, so the Pid values come from the database and
					// the rows stay Unchanged until edited.
					table.LoadDataRow(values, true);

					if (recordIndex == length && 0 != totalRecordCount)
						break;
				}
			}
			table.EndLoadData();
			totalRecordCount = 0 == totalRecordCount ? recordIndex + startIndex : -1;
			return table;
		}

		protected virtual tbl_security_projectsRow MapRow(DataRow row)
		{
			tbl_security_projectsRow r = new tbl_security_projectsRow();
			DataTable table = row.Table;
            			
			// Columns are looked up by their DataTable names and null columns are skipped; the
			// casts need int, string and int, as CreateDataTable declares.
			DataColumn pidColumn = table.Columns["Pid"];
			if (!row.IsNull(pidColumn))
				r.Pid = (int) row[pidColumn];
			DataColumn uriColumn = table.Columns["Uri"];
			if (!row.IsNull(uriColumn))
				r.Uri = (string) row[uriColumn];
			DataColumn uri_hashColumn = table.Columns["Uri_hash"];
			if (!row.IsNull(uri_hashColumn))
				r.Uri_hash = (int) row[uri_hashColumn];
			return r;
		}

		protected virtual DataTable CreateDataTable()
		{
			DataTable dataTable = new DataTable();
			dataTable.TableName = "tbl_security_projects";
			DataColumn column;
			// Pid is unique, read-only and auto-incremented from -1 by -1, so new rows get -1, -2,
			// -3 and cannot clash with positive keys loaded from the database before
			// Update(DataTable) replaces them.
			column = dataTable.Columns.Add("Pid", typeof(int));
			column.Caption = PidColumnName;
			column.AllowDBNull = false;
			column.ReadOnly = true;
			column.Unique = true;
			column.AutoIncrement = true;
			column.AutoIncrementSeed = -1;
			column.AutoIncrementStep = -1;
			column = dataTable.Columns.Add("Uri", typeof(string));
			column.Caption = UriColumnName;
			column.MaxLength = 256;
			column.AllowDBNull = false;
			// Uri_hash keeps the default AllowDBNull, so it may be null, matching the DBNull
			// handling in Insert, Update and MapRecords.
			column = dataTable.Columns.Add("Uri_hash", typeof(int));
			column.Caption = Uri_hashColumnName;
			return dataTable;
		}

		protected virtual IDbDataParameter AddParameter(IDbCommand cmd, string paramName, object value)
		{
			// Pid and Uri_hash bind as Int32 and Uri as String; the same name must be given to
			// CreateSqlParameterName, and any unknown name throws ArgumentException.
			switch (paramName)
			{
				case "Pid":
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				case "Uri":
					return _db.AddParameter(cmd, paramName, DbType.String, value);
				case "Uri_hash":
					return _db.AddParameter(cmd, paramName, DbType.Int32, value);
				
				default:
					throw new ArgumentException("Unknown parameter name (" + paramName + ").");
			}
		}
	}
}
