/*
 * Lists a project's source-code solutions and backs up either one solution or a table of them.
 * Each call uses a new ServiceProvider and tags the backup with TransactionType.BackupSourceCode.
 * Only the single-solution backup clears the static credential fields afterwards; the list backup
 * passes its DataTable straight through. Exceptions from the service calls are rethrown to the
 * caller.
 */
using System;
using System.Data;
using PelteMex.TFS.Management;
using static PelteMex.TFS.Management.Utility;

namespace TFSDataManager.Business
{
    public class BackupSourceCode
    {
        private ServiceProvider sp;
        /// <summary>
        /// Holds the table from the most recent GetSolutions call; each call overwrites it.
        /// </summary>
        DataTable dtSolutions;

        /// <summary>
        ///This method to get the source code solutions of the project.
        /// </summary>
        /// <param name="ProjectName"></param>
        /// <param name="ServerName"></param>
        /// <returns>It returns DataTable.</returns>
        public DataTable GetSolutions(string ProjectName, string ServerName)
        {
            sp = new ServiceProvider();

            try
            {
                // The service takes the server before the project, the reverse of this method's
                // parameter order.
                dtSolutions = sp.GetSolutionNames(ServerName,ProjectName);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dtSolutions;
        }

        /// <summary>
        /// This method to backup the selected solution
        /// </summary>
        /// <param name="CheckinPath"></param>
        /// <param name="PhysicalPath"></param>
        /// <returns></returns>
        public bool BackupSolution(string server, string project, string SolutionName, string CheckinPath, string PhysicalPath, string Remark, string BackupSet)
        {
            sp = new ServiceProvider();
            bool result = false;
            try
            {
                // A false result here comes only from the service itself, because any failure is
                // rethrown instead of leaving result at false.
                result = sp.BackupIndividualSolution(server, project, SolutionName, CheckinPath, PhysicalPath, Remark, BackupSet, -1, TransactionType.BackupSourceCode);
            }
            catch (Exception err)
            {
                throw err;
            }
            finally
            {
                //nullify tfs credentials for security reasons
                PelteMex.Application.WorkFlow.Utility.TFSICredential = null;
                PelteMex.Application.WorkFlow.Utility.SrcTFSICredential = null;
                PelteMex.Application.WorkFlow.Utility.DestTFSICredential = null;
            }
            return result;
        }

        public bool BackupSource(string server, string project, DataTable dtSolutionList, string Remark, string BackupSet)
        {
            bool result = false;
            sp = new ServiceProvider();
            try
            {
                // Unlike BackupSolution, this method has no finally block, so the credential
                // fields are not cleared after this call.
                result = sp.BackupSourceCode(server, project, dtSolutionList, Remark, BackupSet, TransactionType.BackupSourceCode);
            }
            catch (Exception err)
            {
                throw err;
            }
            return result;
        }

    }
}
