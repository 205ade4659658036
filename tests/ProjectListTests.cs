/*
 * Creates two projects on TFSAPP, sets the second one's tbl_projects state to 'New' directly in
 * TfsIntegration, and then expects GetProjectList to give exactly one row for the first project
 * and none for the second.
 */
using System.Data;
using System.Data.SqlClient;
using TFSDataManager.Business;
using Xunit;

namespace TFSDataManager.Tests
{
    /// <summary>The project list of a server (BackupProject.GetProjectList).</summary>
    public class ProjectListTests
    {
        [Fact]
        public void GetProjectListGetsExactlyTheWellFormedProjectsOfTheDataTier()
        {
            TestProject ready = TestProjects.Create("TFSAPP", TestProjects.NewName("ListReady"));
            TestProject halfMade = TestProjects.Create("TFSAPP", TestProjects.NewName("ListNew"));
            using (SqlConnection connection = new SqlConnection("Server=" + Harness.DataTierOf("TFSAPP") + ";Database=TfsIntegration;Integrated Security=SSPI"))
            using (SqlCommand command = new SqlCommand("UPDATE tbl_projects SET state = 'New' WHERE project_id = @id", connection))
            {
                command.Parameters.AddWithValue("@id", halfMade.Id);
                connection.Open();
                command.ExecuteNonQuery();
            }

            DataTable list = new BackupProject().GetProjectList("TFSAPP");

            // Single also fails if the project is listed twice.
            Assert.Single(list.Select("ProjectName = '" + ready.Name + "'"));
            Assert.Empty(list.Select("ProjectName = '" + halfMade.Name + "'"));
        }
    }
}
