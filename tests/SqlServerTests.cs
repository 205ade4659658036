/*
 * Checks the data layers TFSDB and TfsIntegration, and the adapter tbl_Projects, against the live
 * data tier through connection strings from Utility.GetConnectionString. Each test inserts its own
 * uniquely named rows and reads them back through the calls the application uses: ad hoc WHERE
 * filters, paging, primary key lookups, adapter fill and update. It then deletes them in a finally
 * block, so the shared databases end as they began. The last test runs a batch the server rejects
 * and checks that the table it touches is unchanged.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using PelteMex.Application.WorkFlow;
using PelteMex.Data.IntegrationDB;
using PelteMex.Data.ManagementDB;
using Xunit;

namespace TFSDataManager.Tests
{
    /// <summary>
    /// The data tier (the SQL Server stand-in started by the test run) as the project's data layers
    /// reach it.
    /// </summary>
    public class SqlServerTests
    {
        private static string ConnectionString(string database)
        {
            // Builds the connection string for a named database on Harness.DataTier.
            return Utility.GetConnectionString(Harness.DataTier, database);
        }

        private static TransactionsRow NewTransaction(TFSDB db, string remark)
        {
            TransactionsRow row = new TransactionsRow();
            // A GUID in the name keeps rows apart across runs; the history check compares it
            // later.
            row.Name = "SqlServerTests " + Guid.NewGuid().ToString("N");
            // A fixed time with milliseconds; the history check expects it back equal, so storage
            // must keep that precision.
            row.DateCreated = new DateTime(2009, 3, 4, 5, 6, 7, 120);
            // TypeID 3 is among the types in the history filter below, so these rows match it.
            row.TypeID = 3;
            // Stored in upper case while the filter compares with 'tfsapp'; two rows are expected
            // back, so that match must ignore case.
            row.Server = "TFSAPP";
            row.Remark = remark;
            // Insert fills in the row's ID, which the test asserts is positive.
            db.TransactionsCollection.Insert(row);
            return row;
        }

        [Fact]
        public void TransactionInsertedThroughTFSDBIsReadBackThroughItsProcedures()
        {
            using (TFSDB db = new TFSDB(ConnectionString("TFSManagement")))
            {
                TransactionsRow first = NewTransaction(db, "it's the first");
                TransactionsRow second = NewTransaction(db, null);
                try
                {
                    Assert.True(first.ID > 0);
                    // The IDs must be consecutive, so nothing else may insert between the two.
                    Assert.Equal(first.ID + 1, second.ID);

                    // GetBackupHistory's call: dbo._Transactions_GetAdHoc with a WHERE fragment, rows by position
                    string where = "TypeID IN (1,2,3,10,11,12,17) AND Server = 'tfsapp' AND ID IN (" + first.ID + "," + second.ID + ")";
                    // Sorted ID DESC, so row 0 is the second insert and row 1 the first.
                    DataTable history = db.TransactionsCollection.GetAsDataTable(where, "ID DESC");
                    Assert.Equal(2, history.Rows.Count);
                    Assert.Equal(second.ID, (int)history.Rows[0]["ID"]);
                    Assert.Equal(first.Name, (string)history.Rows[1]["Name"]);
                    Assert.Equal(first.DateCreated, (DateTime)history.Rows[1]["DateCreated"]);
                    // TypeID comes back as a short, and Status, never set, as DBNull.
                    Assert.Equal((short)3, (short)history.Rows[1]["TypeID"]);
                    Assert.True(history.Rows[1].IsNull("Status"));
                    // The apostrophe in the remark must survive the round trip.
                    Assert.Equal("it's the first", (string)history.Rows[1]["Remark"]);

                    // dbo._Transactions_GetPageAdHoc returns the total in its output parameter @rows
                    int total = -1;
                    // With ID ASC and the arguments 1, 1 the test expects one row, the second
                    // insert, while total reports both matches.
                    TransactionsRow[] page = db.TransactionsCollection.GetAsArray(where, "ID ASC", 1, 1, ref total);
                    Assert.Equal(2, total);
                    Assert.Equal(second.ID, page[0].ID);

                    // The key lookup sees Status as null; setting it and updating must report
                    // success and store 1.
                    TransactionsRow back = db.TransactionsCollection.GetByPrimaryKey(first.ID);
                    Assert.Equal(first.Name, back.Name);
                    Assert.True(back.IsStatusNull);
                    back.Status = 1;
                    Assert.True(db.TransactionsCollection.Update(back));
                    Assert.Equal((short)1, db.TransactionsCollection.GetByPrimaryKey(first.ID).Status);
                }
                finally
                {
                    // Cleanup runs even when an assertion fails; each delete must report success.
                    Assert.True(db.TransactionsCollection.DeleteByPrimaryKey(first.ID));
                    Assert.True(db.TransactionsCollection.DeleteByPrimaryKey(second.ID));
                }
                // Deleting again reports false, and the lookup returns null.
                Assert.False(db.TransactionsCollection.DeleteByPrimaryKey(first.ID));
                Assert.Null(db.TransactionsCollection.GetByPrimaryKey(first.ID));
            }
        }

        [Fact]
        public void ProjectRowKeepsItsGuidAndIsFoundByNameInAnyCase()
        {
            tbl_projectsRow row = new tbl_projectsRow();
            row.Project_id = Guid.NewGuid();
            // Part of the GUID goes into the name, so it differs per run.
            row.Project_name = "SqlServerTests" + row.Project_id.ToString("N").Substring(0, 8);
            row.State = "New";
            // Whole seconds, compared after the round trip.
            row.Last_update = new DateTime(2009, 1, 2, 3, 4, 5);
            using (TfsIntegration db = new TfsIntegration(ConnectionString("TfsIntegration")))
            {
                db.tbl_projectsCollection.Insert(row);
                try
                {
                    tbl_projectsRow back = db.tbl_projectsCollection.GetByPrimaryKey(row.Project_id);
                    Assert.Equal(row.Project_name, back.Project_name);
                    Assert.Equal(row.Last_update, back.Last_update);

                    // Project.Backup's read: FillSchema then Fill, and a (Guid) cast of project_id
                    tbl_Projects adapter = new tbl_Projects(ConnectionString("TfsIntegration"));
                    // The filter upper-cases the name and one row is expected, so the project_name
                    // match must ignore case.
                    DataTable table = adapter.GetAsDataTable("project_name = '" + row.Project_name.ToUpperInvariant() + "'", null);
                    Assert.Equal(1, table.Rows.Count);
                    // project_id must come back as a Guid and be the table's primary key.
                    Assert.Equal(row.Project_id, (Guid)table.Rows[0]["project_id"]);
                    Assert.Equal("project_id", table.PrimaryKey[0].ColumnName);

                    // its write side: SqlCommandBuilder needs the key columns the server reports
                    table.Rows[0]["state"] = "WellFormed";
                    // Writes the changed state back through the adapter, filtered to this row's
                    // project_id; the collection then reads it back.
                    adapter.Update(null, null, table, "project_id = '" + row.Project_id + "'", null);
                    Assert.Equal("WellFormed", db.tbl_projectsCollection.GetByPrimaryKey(row.Project_id).State);
                }
                finally
                {
                    Assert.True(db.tbl_projectsCollection.DeleteByPrimaryKey(row.Project_id));
                }
            }
        }

        [Fact]
        public void BatchTheServerCannotRunFailsWithSqlExceptionAndChangesNothing()
        {
            using (TfsIntegration db = new TfsIntegration(ConnectionString("TfsIntegration")))
            {
                // Row count of tbl_service_interface before the batch.
                int before = db.tbl_service_interfaceCollection.GetAll().Length;
                // the 005 batch copies from IntegratedCalendar, a database this server does not have, after a DELETE of the same table
                SqlException e = Assert.Throws<SqlException>(delegate { db.Migrate_tfs_interface(); });
                // The exception must carry error number 102.
                Assert.Equal(102, e.Number);
                // The same count afterwards: the DELETE at the start of the batch must not have
                // removed rows.
                Assert.Equal(before, db.tbl_service_interfaceCollection.GetAll().Length);
            }
        }
    }
}
