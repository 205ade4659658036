/*
 * Maps rows read from the integration database onto typed objects, and rebuilds the
 * permission-migration stored procedure on the connection that InitConnection opened. Each Map
 * method looks up its column ordinals once, by the names held in the collection classes'
 * constants, then walks the reader to its end. A reader with no rows yields an empty array.
 * MergeAsserts has to run before pr_migrate_permissions is called, because it drops and recreates
 * that procedure.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace PelteMex.Data.IntegrationDB
{
	//===============================
	// tfsLib_Base
	//===============================
	/// <summary>
	/// Subclass this type to add functionality to your data-access methods.
	/// </summary>
	public abstract partial class TfsIntegration_Base
	{
		//-----------------------------
		/// Instance Variables
		//-----------------------------
		/// <summary>
		/// When true the connection is assumed to come from a pool that requires strict management.
		/// Leaving a connection open will constipate the pool and may cause new connections to not be available.
		/// </summary>
		protected bool _pooling;

		/// <summary>
		/// The connection opened by InitConnection; the SqlCommands below run on it.
		/// </summary>
		protected IDbConnection GetConnection()
		{
			// Every SqlCommand here and in the migration methods runs on this shared connection,
			// and their casts need the returned object to be a SqlConnection that is already open.
			return Connection;
		}
		
		
		//===============================
		// MapRecords
		//===============================
		public ProjectInfo[] MapProjectInfoRecords(IDataReader reader)
		{
			// Looking up ordinals before the loop makes a missing column fail at GetOrdinal,
			// before any row is read.
			int stateColumnIndex = reader.GetOrdinal(tbl_projectsCollection.StateColumnName);
			int project_nameColumnIndex = reader.GetOrdinal(tbl_projectsCollection.Project_nameColumnName);
			int last_updateColumnIndex = reader.GetOrdinal(tbl_projectsCollection.Last_updateColumnName);
			int project_idColumnIndex = reader.GetOrdinal(tbl_projectsCollection.Project_idColumnName);

			System.Collections.ArrayList list = new System.Collections.ArrayList();
			while (reader.Read())
			{
				// Values go in through the constructor rather than the setters, so each returned
				// ProjectInfo has IsDirty false.
				list.Add(new ProjectInfo(reader.GetGuid(project_idColumnIndex),
					reader.GetString(project_nameColumnIndex),
					reader.GetString(stateColumnIndex),
					reader.GetDateTime(last_updateColumnIndex)));
			}

			// ToArray with an element type builds a real ProjectInfo[]; a plain ToArray() would
			// give object[], and the cast would fail.
			return (ProjectInfo[])list.ToArray(typeof(ProjectInfo));
		}

		public tbl_service_interfaceRow[] MapTfsInterfaceRecords(IDataReader reader)
		{
			int fk_registry_entry_idColumnIndex = reader.GetOrdinal(tbl_service_interfaceCollection.Fk_registry_entry_idColumnName);
			int nameColumnIndex = reader.GetOrdinal(tbl_service_interfaceCollection.NameColumnName);
			int urlColumnIndex = reader.GetOrdinal(tbl_service_interfaceCollection.UrlColumnName);

			System.Collections.ArrayList recordList = new System.Collections.ArrayList();
			while (reader.Read())
			{
				// The row is added to the list before its fields are filled; the list holds a
				// reference, so the later assignments still show up in the result.
				tbl_service_interfaceRow record = new tbl_service_interfaceRow();
				recordList.Add(record);

				record.Fk_registry_entry_id = reader.GetInt32(fk_registry_entry_idColumnIndex);
				record.Name = reader.GetString(nameColumnIndex);
				record.Url = reader.GetString(urlColumnIndex);
			}

			return (tbl_service_interfaceRow[])(recordList.ToArray(typeof(tbl_service_interfaceRow)));
		}

		public tbl_linkRow[] MapTfsLinkRecords(IDataReader reader)
		{
			int fk_registry_entry_idColumnIndex = reader.GetOrdinal(tbl_linkCollection.Fk_registry_entry_idColumnName);
			int context1ColumnIndex = reader.GetOrdinal(tbl_linkCollection.Context1ColumnName);
			int context2ColumnIndex = reader.GetOrdinal(tbl_linkCollection.Context2ColumnName);

			System.Collections.ArrayList recordList = new System.Collections.ArrayList();
			while (reader.Read())
			{
				tbl_linkRow record = new tbl_linkRow();
				recordList.Add(record);

				record.Fk_registry_entry_id = reader.GetInt32(fk_registry_entry_idColumnIndex);
				record.Context1 = reader.GetString(context1ColumnIndex);
				record.Context2 = reader.GetString(context2ColumnIndex);
			}

			return (tbl_linkRow[])(recordList.ToArray(typeof(tbl_linkRow)));
		}

		/// <summary>
		/// Concatenates every entry's numeric action, identity and allow flag in order and hashes
		/// the text. For example, Action 3, Identity "u1" and Allow true append "3u1True". The same
		/// entries in the same order give the same hash, and reordering them changes the string.
		/// </summary>
		public int GetPermissionHash(ChangeSetInfo csetInfo)
		{
			System.Text.StringBuilder sb =
				new System.Text.StringBuilder(csetInfo.ChangesetPermissions.Length + 1024);

			foreach (ChangeSetInfo.ChangeSetPermission entry in csetInfo.ChangesetPermissions)
			{
				sb.Append((int)entry.Action);
				sb.Append(entry.Identity);
				sb.Append(entry.Allow);
			}

			return sb.ToString().GetHashCode();
		}

		private void MergeAsserts()
		{
			// SQL Server requires CREATE PROCEDURE to start its own batch, so the drop runs first
			// as a separate command. The OBJECT_ID test lets the first run succeed when no
			// procedure exists yet.
			string query = "SET XACT_ABORT ON;IF OBJECT_ID('pr_migrate_permissions') IS NOT NULL DROP PROCEDURE pr_migrate_permissions;";
			using (SqlCommand perms = new SqlCommand(query, (SqlConnection)GetConnection()))
			{
				perms.ExecuteNonQuery();
			}

			// The procedure gathers non-deleted ACL entries updated at or after @stag and before
			// @etag, then merges them into the permission cache keyed on object, principal and
			// action. New keys are inserted along with a CHECKSUM of the object id, and matching
			// keys get Granted replaced. Cache rows with no match in this window's source are
			// deleted.
			query = "CREATE PROCEDURE pr_migrate_permissions("
				+ "@stag datetime,"
				+ "@etag datetime)"
				+ "AS\nSET XACT_ABORT ON;\n"
				+ "DECLARE @inbound TABLE ("
				+ "Object_Id varchar(64) NULL,"
				+ "Authorization_Id varchar(256) NULL,"
				+ "Action int NULL,"
				+ "Allow bit NULL)"
				+ "INSERT INTO @inbound(Object_Id, Authorization_Id, Action, Allow)"
				+ "	SELECT tbl_security_acls.Object_Id,"
				+ "	tbl_security_principals.Authorization_Id,"
				+ "	(SELECT TOP 1 tbl_security_aces.Action_id"
				+ "	FROM tbl_security_aces"
				+ "	WHERE tbl_security_aces.Aceid = tbl_security_acls.Aceid"
				+ "	ORDER BY tbl_security_aces.Last_update ASC) AS ACTION_ID,"
				+ "	tbl_security_aces.Allow"
				+ "	FROM tbl_security_acls"
				+ "	INNER JOIN tbl_security_aces ON tbl_security_acls.Aceid = tbl_security_aces.Aceid"
				+ "	INNER JOIN tbl_security_principals on tbl_security_principals.Sid = tbl_security_aces.Sid"
				+ "	WHERE tbl_security_acls.Last_update >= @stag"
				+ "	AND tbl_security_acls.Last_update < @etag"
				+ "	AND tbl_security_acls.Deleted = 0"
				+ "	AND tbl_security_aces.Deleted = 0\n"
			
				// This stored procedure merges the source table @inbound with the
				// target table tbl_security_permission_cache.
	
				+ "MERGE INTO\n"
				+ "tfsintegration..tbl_security_permission_cache As Target\n"
				+ "USING @inbound AS Source\n"
				+ "ON Target.Object_id = Source.Object_id AND Target.Sid = Source.Authorization_id AND Target.Action_id = Source.Action\n"
				+ "-- For Inserts\n"
				+ "WHEN NOT MATCHED BY TARGET THEN\n"
				+ "INSERT VALUES(Source.Object_id, CHECKSUM(Source.Object_id), Source.Action, Source.Authorization_id, Source.Allow)\n"
				+ "-- For Deletes\n"
				+ "WHEN NOT MATCHED BY SOURCE THEN\n"
				+ "DELETE\n"
				+ "-- For Updates --\n"
				+ "WHEN MATCHED THEN UPDATE SET\n"
				+ "Target.Granted = Source.Allow;";

			using (SqlCommand proc = new SqlCommand(query, (SqlConnection)GetConnection()))
			{
				proc.ExecuteNonQuery();
			}
		}
	}
}
