using PelteMex.TFS.Management;
using System.Data;
using PelteMex.Application.WorkFlow;
namespace TFSDataManager.Business
{
    /// <summary>
    /// Thin facade over ServiceProvider: each call builds a fresh provider into the shared field,
    /// so one instance should not run two migrations at once.
    /// </summary>
    public class OneClickMigrate
    {
        //Provider
        ServiceProvider sp;
        /// <summary>
        /// Function to one click report migration
        /// </summary>
        /// <param name="SrcServer"></param>
        ///<param name="TargetServer"></param>
        /// <param name="SrcProject"></param>
        /// <param name="TargetProject"></param>
        /// <param name="dtServerList"></param>
        /// <returns></returns>
        public bool MigrateReports(string SrcServer, string TargetServer, string SrcProject, string TargetProject, DataTable dtServerList)
        {
            // A new provider per call keeps no state from an earlier migration; the field is
            // overwritten every time.
            sp = new ServiceProvider();
            // dtServerList is passed through untouched; its columns and rows are whatever the
            // provider expects.
            return sp.OneClickMigrateReports(SrcServer, TargetServer, SrcProject, TargetProject, dtServerList);
        }
        /// <summary>
        /// Function to migrate work items one click
        /// </summary>
        /// <param name="SrcServer"></param>
        /// <param name="TargetServer"></param>
        /// <param name="SrcProject"></param>
        /// <param name="TargetProject"></param>
        /// <returns></returns>
        public bool  OneClickMigrateWorkItems(string SrcServer, string TargetServer, string SrcProject, string TargetProject)
        {
            // Work items take no server table or solution list, only the two server and project
            // names.
            sp = new ServiceProvider();
            return sp.OneClickMigrateWorkItems(SrcServer, TargetServer, SrcProject, TargetProject);
        }
        /// <summary>
        /// Function to one click source code migration
        /// </summary>
        /// <param name="SrcServer"></param>
        /// <param name="TargetServer"></param>
        /// <param name="SrcProject"></param>
        /// <param name="TargetProject"></param>
        /// <param name="dtSolutionList"></param>
        /// <returns></returns>
        public bool OneClickMigrateSourceCode(string SrcServer, string TargetServer, string SrcProject, string TargetProject,DataTable dtSolutionList)
        {
            // dtSolutionList names the solutions to carry over; the result is the provider's own
            // success flag.
            sp = new ServiceProvider();
            return sp.OneClickMigrateSourceCode(SrcServer, TargetServer, SrcProject, TargetProject, dtSolutionList);
        }
        /// <summary>
        /// Function to one clcik migrate solution 
        /// </summary>
        /// <param name="SrcServer"></param>
        /// <param name="TargetServer"></param>
        /// <param name="SrcProject"></param>
        /// <param name="TargetProject"></param>
        /// <param name="SolutionName"></param>
        /// <param name="CheckinPath"></param>
        /// <param name="PhysicalPath"></param>
        /// <returns></returns>
        public bool OneClickMigrateSolution(string SrcServer, string TargetServer, string SrcProject, string TargetProject, string SolutionName,string CheckinPath,string PhysicalPath)
        {
            // CheckinPath and PhysicalPath are handed on as given, with no trimming or checks
            // here.
            sp = new ServiceProvider();
            return sp.OneClickMigrateSolution(SrcServer, TargetServer, SrcProject, TargetProject, SolutionName,CheckinPath,PhysicalPath);
        }
        /// <summary>
        /// One click document migration
        /// </summary>
        /// <param name="SrcServer"></param>
        /// <param name="TargetServer"></param>
        /// <param name="SrcProject"></param>
        /// <param name="TargetProject"></param>
        /// <param name="SrcDocumentLibraryName"></param>
        /// <param name="DstDocumentLibraryName"></param>
        /// <returns></returns>
        public bool OneClickMigrateDocument(string SrcServer, string TargetServer, string SrcProject, string TargetProject, string SrcDocumentLibraryName, string DstDocumentLibraryName)
        {
            // Source and destination document library names may differ, so a library can be
            // renamed during migration.
            sp = new ServiceProvider();
            return sp.OneClickMigrateDocument(SrcServer, TargetServer, SrcProject, TargetProject, SrcDocumentLibraryName,DstDocumentLibraryName);
        }
        /// <summary>
        /// Function to migrate entire project
        /// </summary>
        /// <param name="SrcServer"></param>
        /// <param name="TargetServer"></param>
        /// <param name="ProjectName"></param>
        /// <returns></returns>
        public bool OneClickMigrateProject(string SrcServer, string TargetServer, string ProjectName)
        {
            // Whole-project migration uses one project name for both source and target.
            sp = new ServiceProvider();
            return sp.OneClickMigrateProject(SrcServer, TargetServer, ProjectName);
        }
    }
}
