/*
 * Copies project, service-interface, link and permission data into the integration database by
 * sending SQL over the shared connection. The project and permission paths each install a stored
 * procedure and then call it. Migrate_tfs_interface sends one batch that empties and refills two
 * tables. The results are what SQL Server reports back: row counts, or, for permissions, a list of
 * raw value arrays.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;

namespace PelteMex.Data.IntegrationDB
{
	/// <summary>
	/// Subclass this type to add functionality to your data-access methods.
	/// </summary>
	public partial class TfsIntegration_Base
	{
		/// <summary> max rows to inline for query results </summary>
		public const int DefaultContextRowLimit = 4096;

		public int Migrate_projects
			(DateTime tag)
		{
			return Migrate_projects(tag, DefaultContextRowLimit);
		}

		public int Migrate_projects
			(DateTime tag, int rowLimit)
		{
			// 
			// This stored procedure merges the source table @inbound with the
			// target table tbl_projects.
			// 
			using (SqlCommand dropCommand = new SqlCommand(
				"SET XACT_ABORT ON;IF OBJECT_ID('pr_migrate_projects') IS NOT NULL DROP PROCEDURE pr_migrate_projects;", (SqlConnection)GetConnection()))
			{
				dropCommand.ExecuteNonQuery();
			}
			// SET ROWCOUNT caps the rows copied into @inbound at @limit. The window is rows that
			// are not deleted and were updated at or after @tag but before the server's current
			// time. The MERGE inserts unseen ids and overwrites only State on existing ids. Its
			// delete branch is commented out, so target rows absent from the window remain.
			string query = string.Concat(
				"CREATE PROCEDURE pr_migrate_projects(")
					+ "@limit INT,"
					+ "@tag DATETIME) "
				+ "AS "
				+ "SET ROWCOUNT @limit; "
				+ "DECLARE @inbound TABLE ("
					+ "Project_id uniqueidentifier NOT NULL,"
					+ "Project_name nvarchar(256) NOT NULL,"
					+ "State nvarchar(500) NULL,"
					+ "Last_update datetime NOT NULL) "
				+ "SET XACT_ABORT ON;"
				+ "INSERT INTO @inbound(Project_id,"
				+ "Project_name,"
				+ "State,"
				+ "Last_update)"
				+ "SELECT "
				+ "Project_id,"
				+ "Project_name,"
				+ "State,"
				+ "Last_update "
				+ "FROM "
				+ "tfsintegration..tbl_projects "
				+ "WHERE "
				+ "Last_update >= @tag AND "
				+ "Last_update < GETDATE() AND "
				+ "Deleted = 0;"
				+ "SET XACT_ABORT ON;"
				+ "MERGE INTO "
				+ "tfsintegration..tbl_projects As Target "
				+ "USING @inbound AS Source "
				+ "ON Target.Project_id = Source.Project_id "
				+ "-- For Inserts \n"
				+ "WHEN NOT MATCHED BY TARGET THEN "
				+ "INSERT VALUES(Source.Project_id, Source.Project_name, Source.State, Source.Last_update)"
				+ "-- For Deletes \n"
				+ "--WHEN NOT MATCHED BY SOURCE THEN \n"
				+ "--DELETE \n"
				+ "-- For Updates \n"
				+ "WHEN MATCHED THEN UPDATE SET "
				+ "Target.State = Source.State;";

			// push it into the executor
			using (SqlCommand m_sqlCommand = new SqlCommand(query, (SqlConnection)GetConnection()))
			{
				m_sqlCommand.ExecuteNonQuery();
			}

			// select rows using the provided marker
			query = "EXECUTE pr_migrate_projects @limit, @tag;";
			using (SqlCommand cmd = new SqlCommand(query, (SqlConnection)GetConnection()))
			{
				// Parameters bind by name, so the order of these Add calls need not match their
				// order in the EXECUTE text.
				cmd.Parameters.Add(new SqlParameter("@tag", tag));
				cmd.Parameters.Add(new SqlParameter("@limit", rowLimit));
				return cmd.ExecuteNonQuery();
			}
		}

		public int Migrate_tfs_interface()
		{
			// XACT_ABORT ON makes any run-time error end the whole batch rather than only the
			// failing statement.
			string query = string.Concat(
			"SET XACT_ABORT ON;DELETE FROM tfsintegration.dbo.tbl_service_interface;"
			+ "INSERT INTO tfsintegration.dbo.tbl_service_interface("
			+ "Fk_registry_entry_id,"
			+ "[Name],"
			+ "[Url]) "
			+ "SELECT "
			+ "Fk_registry_entry_id,"
			+ "[Name],"
			+ "[Url] "
			+ "FROM IntegratedCalendar.dbo.tbl_tfs_interface;"
			+ "SET XACT_ABORT ON;DELETE FROM tfsintegration.dbo.tbl_link;"
			+ "INSERT INTO tfsintegration.dbo.tbl_link("
			+ "Fk_registry_entry_id,"
			+ "[Context1],"
			+ "[Context2]) "
			+ "SELECT "
			+ "Fk_registry_entry_id,"
			+ "[Context1],"
			+ "[Context2] "
			+ "FROM IntegratedCalendar.dbo.tbl_link;");

			// push it into the executor
			using (SqlCommand command = new SqlCommand(query, (SqlConnection)GetConnection()))
			{
				// The count totals all four statements; deleting and inserting 10 rows in each
				// table returns 40.
				return command.ExecuteNonQuery();
			}
		}

		public ArrayList Migrate_tfs_permissions(DateTime tag)
		{
			// Recreates pr_migrate_permissions so that the call below runs the current definition.
			MergeAsserts();

			string query = "pr_migrate_permissions";
			string sid;
			Guid oid;
			bool granted;
			string action;
			ArrayList list = new ArrayList(256);

			using (SqlCommand command = new SqlCommand(query, (SqlConnection)GetConnection()))
			{
				command.CommandType = CommandType.StoredProcedure;
				command.Parameters.Add(new SqlParameter("@sdtag", tag));
				command.Parameters.Add(new SqlParameter("@edtag", DateTime.Now));

				using (IDataReader reader = command.ExecuteReader())
				{
					int objectIdColumnIndex = reader.GetOrdinal(tbl_security_permission_cacheCollection.Object_idColumnName);
					int authorizationIdColumnIndex = reader.GetOrdinal(tbl_security_permission_cacheCollection.SidColumnName);
					int actionIdColumnIndex = reader.GetOrdinal(tbl_security_permission_cacheCollection.Action_idColumnName);
					int allowColumnIndex = reader.GetOrdinal(tbl_security_permission_cacheCollection.GrantedColumnName);

					while (reader.Read())
					{
						sid = reader.GetString(authorizationIdColumnIndex);
						// The object id arrives as text and is parsed into a Guid; text not in a
						// GUID format makes the constructor throw FormatException and ends the
						// read.
						oid = new Guid(reader.GetString(objectIdColumnIndex));
						granted = Convert.ToBoolean(reader.GetValue(allowColumnIndex));
						action = reader.GetString(actionIdColumnIndex);

						// Each entry is an object[] of oid, sid, granted and action in that order,
						// so callers index by position and cast.
						list.Add(new Object[] { oid, sid, granted, action });
					}
				}
			}
			return list;
		}
	}
}
