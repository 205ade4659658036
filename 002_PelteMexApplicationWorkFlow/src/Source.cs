/*
 * Captures the database rows tied to one check-in path in a version-control database and writes
 * them back later. Backup reads a fixed set of tables through one TfsVersionControl context, keeps
 * the rows in array fields, then serializes the whole object to a file whose path the constructor
 * fixes. Restore and RemoteRestore first load those arrays back through GetObject. Restore deletes
 * the matching rows and reinserts the saved ones with their ids kept; RemoteRestore renumbers ids
 * from the target database's latest version before inserting. ClearSource only deletes, using its
 * own arguments, and reads no file.
 */
using System;
using System.Collections.Generic;
using PelteMex.Data.BuildDB;
using Microsoft.TeamFoundation.Build.Client;
using Microsoft.TeamFoundation.Client;
using Microsoft.TeamFoundation.VersionControl.Client;
using Microsoft.TeamFoundation.WorkItemTracking.Client;
using PelteMex.Data.CodeDB;
using System.Data;

namespace PelteMex.Application.WorkFlow
{
    /// <summary>
    /// BinaryFormatter in SaveObject and SaveProject serializes this instance, so the type must
    /// carry this attribute.
    /// </summary>
    [Serializable]
    public class Source : IStateManagement
    {
	    #region declaration
	    /// <summary>
	    /// Full path of the backup file. Only the constructors set it, and SaveObject and GetObject
	    /// both open it, so a restore must build the object with the same location arguments the
	    /// backup used.
	    /// </summary>
	    private string _location;
        /// <summary>
        /// Chooses the file mode in SaveObject and SaveProject: Create when true; Open when false,
        /// which requires the file to exist already.
        /// </summary>
        private bool _overwrite=false;
        /// <summary>
        /// Server name used to build the connection string. RemoteRestore also compares it with the
        /// local machine name to decide whether workspace ids are reused or remapped.
        /// </summary>
        private string _server;
        /// <summary>
        /// Goes into the file name only in the five-argument constructor; the other code shown only
        /// stores it.
        /// </summary>
        private int _id;
        /// <summary>
        /// Destination and source project names, passed with rows to several Insert overloads and
        /// used to strip the project prefix from the check-in path in the restore constructor.
        /// </summary>
        private string _projectName;
        private string _srcProjectName;
        #endregion
        
        #region for Restore Job
        /// <summary>
        /// Solution name; it forms part of the backup file name and of the LocalItem paths that
        /// RemoteRestore writes.
        /// </summary>
        private string _solutionName;
        /// <summary>
        /// Check-in path that Backup and Restore use as their SQL filter. Only the nine-argument
        /// constructor sets it. With the other constructor it stays null, EscapeSqlLiteral returns
        /// null, string.Format renders that as empty, and the filters become like '%%'.
        /// </summary>
        private string _checkinPath;
        /// <summary>
        /// Local folder prefix for restored items; RemoteRestore appends the solution name and a
        /// backslash to it.
        /// </summary>
        private string _restorePath;
        
        #endregion

        #region Table Definition
        /// <summary>
        /// Each array holds the rows of one table. They form the state that SaveObject writes and
        /// GetObject copies back into a fresh instance.
        /// </summary>
        PelteMex.Data.CodeDB.tbl_RepositoryRow[] _repInfo;
        PelteMex.Data.CodeDB.tbl_WorkspaceRow[] _wrkSpace;
        PelteMex.Data.CodeDB.tbl_WorkspaceMappingRow[] _wrkSpaceMap;
        PelteMex.Data.CodeDB.tbl_VersionRow[] _verDef;
        PelteMex.Data.CodeDB.tbl_VersionedItemRow[] _verItemDef;
        PelteMex.Data.CodeDB.tbl_FileRow[] _file;
        /// <summary>
        /// Parallel to _file: Backup fills index i with the content row for _file[i].FileId, and
        /// RemoteRestore depends on that pairing when it gives both arrays the same new FileId.
        /// </summary>
        PelteMex.Data.CodeDB.tbl_ContentRow[] _content;
        PelteMex.Data.CodeDB.tbl_ChangeSetRow[] _changeset;
        PelteMex.Data.CodeDB.tbl_ReleaseNoteRow[] _releasenote;
        PelteMex.Data.CodeDB.tbl_ReleaseNoteDetailsRow[] _releasenotedetails;
        PelteMex.Data.CodeDB.tbl_LabelRow[] _label;
        PelteMex.Data.CodeDB.tbl_LabelEntryRow[] _labelentry;
        PelteMex.Data.CodeDB.tbl_WorkingFolderRow[] _wrkfolder;
        PelteMex.Data.CodeDB.tbl_MergeHistoryRow[] _mergehistory;
        PelteMex.Data.CodeDB.tbl_LocalVersionRow[] _localversion;
        PelteMex.Data.CodeDB.tbl_NamespaceRow[] _namespace;
        /// <summary>
        /// Folder segment built by the restore constructor from the check-in path; it becomes part
        /// of the backup file name.
        /// </summary>
        string folder;
        /// <summary>
        /// Set in RemoteRestore from the saved local-version row for the solution folder. If no row
        /// matches, it keeps whatever value it already had, which is null on a new instance.
        /// </summary>
        string srcSolurionPath;
        /// <summary>
        /// Directory that holds the backup files; SaveProject and GetProject build
        /// "&lt;dir&gt;\&lt;project&gt;.dat" from it.
        /// </summary>
        string _persistanceLocation;

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves every field at its default, so the file-based methods have no path. ClearSource
        /// still works because it reads only its arguments.
        /// </summary>
        public Source() { } 

        /// <summary>
        /// Checks that the directory exists before naming the file. Example: "C:\bk" with Id 7
        /// gives "C:\bk\source_7.xml". The check-in, solution and restore fields stay null here.
        /// </summary>
        public  Source(string PersistanceLocation, bool CreateNew, string Server, int Id, string ProjectName)
        {
            if (System.IO.Directory.Exists(PersistanceLocation))
                this._location = PersistanceLocation + string.Format("\\source_{0}.xml",Id);
            else
                throw new System.IO.DirectoryNotFoundException("Directory for persisting backup of node not found.");
            this._projectName = ProjectName;
            this._overwrite = CreateNew;
            this._server = Server;
            this._id = Id;
            this._persistanceLocation = PersistanceLocation;
        }

        /// <summary>
        /// Builds the file name from the solution name and the part of the check-in path between
        /// the project prefix and the solution name. Example: CheckinPath "$\Proj\Main\Shop",
        /// ProjectName "Proj", SolutionName "Shop", directory "C:\bk" gives folder "Main_" then
        /// "Main", and the file is "C:\bk\Shop_Main.dat".
        /// </summary>
        public Source(string PersistanceLocation, bool CreateNew, string Server, int Id, string SrcProjectName, string ProjectName, 
                        string SolutionName, string CheckinPath, string RestorePath)
        {
            // CreateNew picks which prefix to strip: the destination project when creating, the
            // source project otherwise. Replace removes every occurrence of the solution name, not
            // just the last segment. A null CheckinPath throws NullReferenceException here, before
            // the directory check runs.
            if (CreateNew)
                folder = CheckinPath.Replace("$\\" + ProjectName + "\\", "").Replace(SolutionName, "").Replace("\\", "_");
            else
                folder = CheckinPath.Replace("$\\" + SrcProjectName + "\\", "").Replace(SolutionName, "").Replace("\\", "_");
            // A trailing backslash before the solution name leaves one trailing underscore; only
            // that single character is removed.
            if (folder.EndsWith("_"))
            {
                folder = folder.Remove(folder.Length - 1);
            }
            // The directory must exist; otherwise construction fails with
            // DirectoryNotFoundException and no file path is set.
            if (System.IO.Directory.Exists(PersistanceLocation))
            {
                this._location = PersistanceLocation + string.Format("\\{0}_{1}", SolutionName, folder);
                // With an empty folder the format yields "Shop_", trimmed here to "Shop" so the
                // file becomes "C:\bk\Shop.dat". With a project called "Shop" that is the same
                // file SaveProject uses.
                if (_location.EndsWith("_"))
                {
                    _location = _location.Remove(_location.Length - 1);
                }
                _location = _location + ".dat";
            }
            else
                throw new System.IO.DirectoryNotFoundException("Directory for persisting backup of node not found.");
            this._projectName = ProjectName;
            this._srcProjectName = SrcProjectName;
            this._overwrite = CreateNew;
            this._server = Server;
            this._id = Id;
            this._solutionName = SolutionName;
            this._checkinPath = CheckinPath;
            this._restorePath = RestorePath;
            this._persistanceLocation = PersistanceLocation;
        }

        #endregion

        /*---------------------------------Backup----------------------------------*/
        public void Backup()
        {
            //Get the record regarding version status of solution.
            string checkinFilter = EscapeSqlLiteral(_checkinPath);
            // One context serves every query. The using block disposes it before SaveObject runs,
            // so serializing does not happen while the connection is open.
            using (PelteMex.Data.CodeDB.TfsVersionControl TFSvc = new PelteMex.Data.CodeDB.TfsVersionControl(Utility.GetConnectionString(_server, "TfsVersionControl")))
            {
                
                // Version rows whose fullpath contains the escaped path and whose Versionto equals
                // int.MaxValue (2147483647). Most later queries reuse this same fullpath/Versionto
                // subquery, so those tables are narrowed to the VersionFrom values found here. The
                // path is only quote-escaped, so any % or _ in it still acts as a LIKE wildcard in
                // these patterns.
                _verDef = TFSvc.tbl_VersionCollection.GetAsArray(string.Format("fullpath like '%{0}%' and Versionto = {1}",
                                                                                checkinFilter, int.MaxValue), "ItemId");
                    _verItemDef = TFSvc.tbl_VersionedItemCollection.GetAsArray(string.Format("InitialVersionFrom in " +
                                                    "(select distinct versionfrom from tbl_version where fullpath like '%{0}%' and " +
                                                    "Versionto = {1})", checkinFilter, int.MaxValue), "itemid");

                // Working folders and workspace mappings are matched directly on their server item
                // path, not through tbl_version.
                _wrkfolder = TFSvc.tbl_WorkingFolderCollection.GetAsArray(string.Format("serveritem like '%{0}%'", checkinFilter), null);

                _wrkSpaceMap = TFSvc.tbl_WorkspaceMappingCollection.GetAsArray(string.Format("sourceserveritem like '%{0}%'", checkinFilter), null);

                // Workspaces are picked through tbl_workingfolder with the same path filter, so
                // every saved workspace has at least one matching working folder in the database
                // at backup time.
                _wrkSpace = TFSvc.tbl_WorkspaceCollection.GetAsArray(string.Format("workspaceid in " +
                                                                "(select workspaceid from tbl_workingfolder where serveritem like '%{0}%')", checkinFilter), null);

                // The query treats VersionFrom values from tbl_version as changeset ids, so it
                // selects the changesets that produced the captured versions.
                _changeset = TFSvc.tbl_ChangeSetCollection.GetAsArray(string.Format("ChangesetId in " +
                                                        "(select distinct Versionfrom from tbl_version where fullpath like '%{0}%' and Versionto = {1})",
                                                        checkinFilter, int.MaxValue), null);

                // Release notes and their details are reached in two steps: through the changesets
                // selected above, then through their checkinnoteid.
                _releasenote = TFSvc.tbl_ReleaseNoteCollection.GetAsArray(string.Format("ReleaseNoteId in (select distinct checkinnoteid from tbl_changeset where ChangesetId in (select distinct Versionfrom from tbl_version where fullpath like '%{0}%' and Versionto = {1}))", checkinFilter, int.MaxValue), null);
                _releasenotedetails = TFSvc.tbl_ReleaseNoteDetailsCollection.GetAsArray(string.Format("ReleaseNoteId in(select checkinnoteid from tbl_changeset where ChangesetId in (select distinct Versionfrom from tbl_version where fullpath like '%{0}%' and Versionto = {1}))", checkinFilter, int.MaxValue), null);

                // Files are limited to versions with contenttype = 1 on top of the usual path and
                // Versionto filter.
                _file = TFSvc.tbl_FileCollection.GetAsArray(string.Format("VersionFrom in(select distinct Versionfrom from tbl_version where fullpath like '%{0}%' and Versionto = {1} and contenttype = 1)", checkinFilter, int.MaxValue), "ItemId");
                // One GetRow query runs per file, and each result goes to the same index, so
                // _content has the same length and order as _file.
                _content = new tbl_ContentRow[_file.Length];
                for (int i = 0; i < _file.Length; i++)
                {
                    _content[i] = TFSvc.tbl_ContentCollection.GetRow(string.Format("fileid = {0}", _file[i].FileId));
                }
                // Local versions are matched by Itemid here, but Restore deletes them by
                // VersionFrom.
                _localversion = TFSvc.tbl_LocalVersionCollection.GetAsArray(string.Format("Itemid in (select distinct itemid from tbl_version where fullpath like '%{0}%' and Versionto = {1})", checkinFilter, int.MaxValue),"itemid");

                // Namespace rows are matched by VersionFrom here, but Restore and ClearSource
                // delete them by fullpath.
                _namespace = TFSvc.tbl_NamespaceCollection.GetAsArray(string.Format("VersionFrom in(select distinct Versionfrom from tbl_version where fullpath like '%{0}%' and Versionto = {1})", checkinFilter, int.MaxValue), "ItemId");


            }
            
            //Serialize the object
            ((IStateManagement)this).SaveObject(this);
            
        }
        /*---------------------------------Backup----------------------------------*/
        /*---------------------------------Restore On the same machine----------------------------------*/
        public void Restore()
        {
            ((IStateManagement)this).GetObject();
            // GetObject, called just above, has already replaced the row arrays from the file.
            // _checkinPath comes from this instance, because GetObject does not copy it. If the
            // file is missing, the exception from GetObject reaches the caller before any database
            // work starts.
            string checkinFilter = EscapeSqlLiteral(_checkinPath);
            // Each table has its own try/catch, so a failure is logged and the next table still
            // runs. Only the tbl_File block rethrows, and that stops every later table.
            using (PelteMex.Data.CodeDB.TfsVersionControl TFSvc = new PelteMex.Data.CodeDB.TfsVersionControl(Utility.GetConnectionString(_server, "TfsVersionControl")))
            {
                try
                {
                    /*Inserting the Workspace*/
                    try
                    {
                        // Workspaces are updated in place rather than deleted and reinserted, so
                        // their ids stay the same and the reinserted mappings and working folders
                        // still point to them.
                        for (int rs = 0; rs < _wrkSpace.Length; rs++)
                        {
                            TFSvc.tbl_WorkspaceCollection.Update(_wrkSpace[rs]);
                        }
                    }
                    catch (Exception srcex)
                    {
                        Utility.LogToApplication(null, srcex);
                    }
                    /*Inserting the Workspace Mapping*/
                    try
                    {
                        // Only this delete uses a prefix pattern with LIKE wildcards escaped.
                        // Example: "$\Proj\My_App" becomes "SourceServerItem Like
                        // '$\Proj\My[_]App%'". The other deletes match the path anywhere with its
                        // wildcards live.
                        TFSvc.tbl_WorkspaceMappingCollection.Delete(string.Format("SourceServerItem Like '{0}%'", EscapeLikePattern(checkinFilter)));
                        for (int wm = 0; wm < _wrkSpaceMap.Length; wm++)
                        {
                            TFSvc.tbl_WorkspaceMappingCollection.Insert(_wrkSpaceMap[wm], _srcProjectName, _projectName);
                        }
                    }
                    catch (Exception srcex)
                    {
                        Utility.LogToApplication(null, srcex);
                    }
                    /*Inserting the tbl_workingfolder*/
                    try
                    {
                        // Each table below is handled by deleting every row matching the path and
                        // then inserting the saved rows, so rows created after the backup are
                        // dropped.
                        TFSvc.tbl_WorkingFolderCollection.Delete(string.Format("Serveritem like '%{0}%'", checkinFilter));
                        for (int wf = 0; wf < _wrkfolder.Length; wf++)
                        {
                            TFSvc.tbl_WorkingFolderCollection.Insert(_wrkfolder[wf], _srcProjectName, _projectName);
                        }
                    }
                    catch (Exception srcex)
                    {
                        Utility.LogToApplication(null, srcex);
                    }
                    /*Inserting the tbl_Content*/
                    try
                    {
                        // Content must be deleted before files, because this subquery finds
                        // content through tbl_file. With files removed first, it would match
                        // nothing and old content would remain.
                        TFSvc.tbl_ContentCollection.Delete(string.Format("fileid in (select distinct fileid from tbl_file where VersionFrom in (select distinct Versionfrom from tbl_version where fullpath like '%{0}%'))", checkinFilter));
                        for (int tc = 0; tc < _content.Length; tc++)
                        {
                            TFSvc.tbl_ContentCollection.Insert(_content[tc]);
                        }
                    }
                    catch (Exception srcex)
                    {
                        Utility.LogToApplication(null, srcex);
                    }
                    /*Inserting tbl_File*/
                    try
                    {
                        // Unlike the backup queries, these deletes have no Versionto bound, so
                        // they cover every version of the path, not just the captured ones.
                        TFSvc.tbl_FileCollection.Delete(string.Format("VersionFrom in (select distinct Versionfrom from tbl_version where fullpath like '%{0}%')", checkinFilter));
                        for (int fl = 0; fl < _file.Length; fl++)
                        {
                            TFSvc.tbl_FileCollection.Insert(_file[fl]);
                        }
                    }
                    catch (Exception srcex)
                    {
                        Utility.LogToApplication(null, srcex);
                        // Only this failure is rethrown. The outer catch logs it a second time and
                        // rethrows it, so the release notes, changesets, local versions,
                        // namespaces and versions are left untouched.
                        throw;
                    }

                    /*Inserting the Release Note details*/
                    try
                    {
                        // Release note details and release notes are found through tbl_changeset,
                        // so both deletes run before the changeset delete at the step below them.
                        TFSvc.tbl_ReleaseNoteDetailsCollection.Delete(string.Format("ReleaseNoteId in(select checkinnoteid from tbl_changeset where ChangesetId in (select distinct Versionfrom from tbl_version where fullpath like '%{0}%'))", checkinFilter));
                        for (int rnt = 0; rnt < _releasenotedetails.Length; rnt++)
                        {
                            TFSvc.tbl_ReleaseNoteDetailsCollection.Insert(_releasenotedetails[rnt]);
                        }
                    }
                    catch (Exception srcex)
                    {
                        Utility.LogToApplication(null, srcex);
                    }
                    /*Inserting the Release Note*/
                    try
                    {
                        TFSvc.tbl_ReleaseNoteCollection.Delete(string.Format("ReleaseNoteId in (select distinct checkinnoteid from tbl_changeset where ChangesetId in (select distinct Versionfrom from tbl_version where fullpath like '%{0}%'))", checkinFilter));
                        for (int rn = 0; rn < _releasenote.Length; rn++)
                        {
                            TFSvc.tbl_ReleaseNoteCollection.Insert(_releasenote[rn]);
                        }
                    }
                    catch (Exception srcex)
                    {
                        Utility.LogToApplication(null, srcex);
                    }
                    /*Inserting the ChangeSet*/
                    try
                    {
                        // Changesets are found through tbl_version, which is deleted last. That
                        // keeps the lookup working for every earlier step.
                        TFSvc.tbl_ChangeSetCollection.Delete(string.Format("ChangesetId in (select distinct Versionfrom from tbl_version where fullpath like '%{0}%')", checkinFilter));
                        for (int cs = 0; cs < _changeset.Length; cs++)
                        {
                            TFSvc.tbl_ChangeSetCollection.Insert(_changeset[cs]);
                        }
                    }
                    catch (Exception srcex)
                    {
                        Utility.LogToApplication(null, srcex);
                    }
                    /*Inserting the local version*/
                    try
                    {
                        // Rows are deleted by VersionFrom but were captured by Itemid, so the
                        // deleted set and the reinserted set can differ.
                        TFSvc.tbl_LocalVersionCollection.Delete(string.Format("VersionFrom in (select distinct Versionfrom from tbl_version where fullpath like '%{0}%')", checkinFilter));
                        for (int lv = 0; lv < _localversion.Length; lv++)
                        {
                            TFSvc.tbl_LocalVersionCollection.Insert(_localversion[lv]);
                        }
                    }
                    catch (Exception srcex)
                    {
                        Utility.LogToApplication(null, srcex);
                    }
                    try
                    {
                        // Namespace rows are removed by path, then the saved rows are inserted
                        // with both project names.
                        TFSvc.tbl_NamespaceCollection.Delete(string.Format("fullpath like '%{0}%'", checkinFilter));
                        for (int ns = 0; ns < _namespace.Length; ns++)
                        {
                            TFSvc.tbl_NamespaceCollection.Insert(_namespace[ns], _srcProjectName, _projectName);
                        }
                    }
                    catch (Exception srcex)
                    {
                        Utility.LogToApplication(null, srcex);
                    }
                    /*Inserting the Version Itemdef*/
                    try
                    {
                        // Versioned items are found through tbl_version, so they are deleted
                        // before the version rows.
                        TFSvc.tbl_VersionedItemCollection.Delete(string.Format("InitialVersionFrom in (select distinct versionfrom from tbl_version where fullpath like '%{0}%')", checkinFilter));
                        for (int ver = 0; ver < _verItemDef.Length; ver++)
                        {
                            TFSvc.tbl_VersionedItemCollection.Insert(_verItemDef[ver]);
                        }
                    }
                    catch (Exception srcex)
                    {
                        Utility.LogToApplication(null, srcex);
                    }
                    /*Inserting the version*/
                    try
                    {
                        // Finds the highest saved VersionFrom. Example: saved 40, 42 and 45 give
                        // 45, and the delete removes path rows whose Versionto is above 45, which
                        // includes the int.MaxValue rows. With no saved rows it stays 0, so every
                        // path row with Versionto above 0 is deleted and none are reinserted.
                        int lastVersion = 0;
                        for (int ver = 0; ver < _verDef.Length; ver++)
                        {
                            lastVersion = Math.Max(lastVersion, _verDef[ver].VersionFrom);
                        }
                        TFSvc.tbl_VersionCollection.Delete(string.Format("fullpath like '%{0}%' and Versionto > {1}", checkinFilter, lastVersion));
                        for (int ver = 0; ver < _verDef.Length; ver++)
                        {
                            TFSvc.tbl_VersionCollection.Insert(_verDef[ver], _srcProjectName, _projectName);
                        }
                    }
                    catch (Exception srcex)
                    {
                        Utility.LogToApplication(null, srcex);
                    }
                }
                catch (Exception srcex)
                {
                    // Reached by the rethrown file failure or by anything outside the per-table
                    // blocks; it is logged and passed on to the caller.
                    Utility.LogToApplication(null, srcex);
                    throw;
                }
            }
        }
        /*---------------------------------Restore on the same machine----------------------------------*/

        /*------------------------------------Restore on the different machine----------------------------------*/
        public void RemoteRestore()
        {
            // Holds the id returned by the most recent workspace insert. It is the fallback for
            // any row whose saved workspace id is not in the map, and stays 0 when no insert
            // happens, for example on the same machine.
            int WrkSpaceId = 0;
            // Maps each backed-up workspace id to the id that Insert returns on the target
            // database. It is filled only on the other-machine path.
            Dictionary<int, int> wrkSpaceIds = new Dictionary<int, int>();
            using (PelteMex.Data.CodeDB.TfsVersionControl TFSvc = new PelteMex.Data.CodeDB.TfsVersionControl(Utility.GetConnectionString(_server, "TfsVersionControl")))
            {
                try
                {
                    //Get the latest version number the remote machine
                    DataTable dt =  TFSvc.tbl_VersionCollection.GetLatestVersion();
                    // New ids are derived from the target's latest row before the backup file is
                    // loaded (GetObject follows). Example: latest VersionFrom 120, ItemId 500,
                    // FileId 300, CheckInNoteId 80 give every restored row VersionFrom 121 and
                    // note id 81, and row i gets ItemId 501+i and FileId 301+i. An empty table
                    // throws at Rows[0] and the outer catch logs it, so nothing is restored.
                    int TargetVersionFrom = Convert.ToInt32(dt.Rows[0]["VersionFrom"].ToString()) + 1;
                    int TargetItemId = Convert.ToInt32(dt.Rows[0]["ItemId"].ToString());
                    int TargetFileid = Convert.ToInt32(dt.Rows[0]["FileId"].ToString());
                    int TargetCheckInNoteId = Convert.ToInt32(dt.Rows[0]["CheckInNoteId"].ToString()) + 1;
               
                    ((IStateManagement)this).GetObject();
                    /*Inserting the Workspace*/
                    try
                    {
                        // On the machine named by _server, workspaces keep their ids and are
                        // updated. Anywhere else, each workspace is inserted as new and its new id
                        // is recorded. The string comparison is case-sensitive.
                        if (_server == System.Environment.MachineName)
                        {
                            for (int i = 0; i < _wrkSpace.Length; i++)
                            {
                                TFSvc.tbl_WorkspaceCollection.Update(_wrkSpace[i]);
                            }
                        }
                        else
                        {
                            for (int i = 0; i < _wrkSpace.Length; i++)
                            {
                                int srcWrkSpaceId = _wrkSpace[i].WorkspaceId;
                                WrkSpaceId = TFSvc.tbl_WorkspaceCollection.Insert(_wrkSpace[i]);
                                wrkSpaceIds[srcWrkSpaceId] = WrkSpaceId;
                            }
                        }
                    }
                    catch (Exception srcex)
                    {
                        Utility.LogToApplication(null, srcex);
                    }
                    /*Inserting the Workspace Mapping*/
                    try
                    {
                        for (int i = 0; i < _wrkSpaceMap.Length; i++)
                        {
                            // Every mapping's local path becomes the restore path plus the
                            // solution name plus a backslash. Example: "D:\ws\" and "Shop" give
                            // "D:\ws\Shop\". _restorePath is joined as is, so it must end with a
                            // separator.
                            _wrkSpaceMap[i].LocalItem = _restorePath + _solutionName + "\\";
                            if (_server == System.Environment.MachineName)
                            {
                                TFSvc.tbl_WorkspaceMappingCollection.Insert(_wrkSpaceMap[i], _srcProjectName, _projectName);
                            }
                            else
                            {
                                int mappedId;
                                // Points the mapping at the new workspace. A saved id with no
                                // entry falls back to the last inserted workspace.
                                _wrkSpaceMap[i].WorkspaceId = wrkSpaceIds.TryGetValue(_wrkSpaceMap[i].WorkspaceId, out mappedId) ? mappedId : WrkSpaceId;
                                TFSvc.tbl_WorkspaceMappingCollection.Insert(_wrkSpaceMap[i], _srcProjectName, _projectName);
                            }
                        }
                    }
                    catch (Exception srcex)
                    {
                        Utility.LogToApplication(null, srcex);
                    }
                    /*Inserting tbl_Workingfolder*/
                    try
                    {
                        for (int i = 0; i < _wrkfolder.Length; i++)
                        {
                            // Working folders get the same local path and the same workspace
                            // remapping as the mappings above.
                            _wrkfolder[i].LocalItem = _restorePath + _solutionName + "\\";
                            if (_server == System.Environment.MachineName)
                            {
                                TFSvc.tbl_WorkingFolderCollection.Insert(_wrkfolder[i], _srcProjectName, _projectName);
                            }
                            else
                            {
                                int mappedId;
                                _wrkfolder[i].WorkspaceId = wrkSpaceIds.TryGetValue(_wrkfolder[i].WorkspaceId, out mappedId) ? mappedId : WrkSpaceId;
                                TFSvc.tbl_WorkingFolderCollection.Insert(_wrkfolder[i], _srcProjectName, _projectName);
                            }
                        }
                    }
                    catch (Exception srcex)
                    {
                        Utility.LogToApplication(null, srcex);
                    }
                    /*Inserting the Version*/
                    try
                    {
                        // All version rows share TargetVersionFrom, and row i gets ItemId
                        // base+i+1. Item ids therefore line up with _verItemDef, _file,
                        // _localversion and _namespace by array position, not by their original
                        // ItemId.
                        for (int ver = 0; ver < _verDef.Length; ver++)
                        {
                            _verDef[ver].VersionFrom = TargetVersionFrom;
                            _verDef[ver].ItemId = TargetItemId + (ver + 1);
                            try
                            {
                                // Any exception from this assignment is discarded, and the insert
                                // below still runs for the row.
                                _verDef[ver].FileId = TargetFileid + (ver + 1);
                            }
                            catch (Exception) { }
                            TFSvc.tbl_VersionCollection.Insert(_verDef[ver], _srcProjectName, _projectName);
                        }
                    }
                    catch (Exception srcex)
                    {
                        Utility.LogToApplication(null, srcex);
                    }
                    /*Inserting the Version Item Definition*/
                    try
                    {
                        for (int verI = 0; verI < _verItemDef.Length; verI++)
                        {
                            // Uses the same index formula as the version rows, so position i in
                            // both arrays gets the same new ItemId.
                            _verItemDef[verI].ItemId = TargetItemId + (verI + 1);
                            _verItemDef[verI].InitialVersionFrom = TargetVersionFrom;
                            TFSvc.tbl_VersionedItemCollection.Insert(_verItemDef[verI]);
                        }
                    }
                    catch (Exception srcex)
                    {
                        Utility.LogToApplication(null, srcex);
                    }
                    /*Inserting the File*/
                    try
                    {
                        for (int fl = 0; fl < _file.Length; fl++)
                        {
                            _file[fl].VersionFrom = TargetVersionFrom;
                            // FileId and ItemId both use base plus index plus one. That keeps each
                            // file row's new ids equal to those given to the version row at the
                            // same position.
                            _file[fl].FileId = TargetFileid + (fl + 1);
                            _file[fl].ItemId = TargetItemId + (fl + 1);
                            TFSvc.tbl_FileCollection.Insert(_file[fl]);
                        }
                    }
                    catch (Exception srcex)
                    {
                        Utility.LogToApplication(null, srcex);
                    }
                    /*Inserting the Content*/
                    try
                    {
                        for (int con = 0; con < _content.Length; con++)
                        {
                            // Uses the same FileId formula as the files, so _content[i] still
                            // refers to _file[i], as it did when Backup built the array.
                            _content[con].FileId = TargetFileid + (con + 1);
                            TFSvc.tbl_ContentCollection.Insert(_content[con]);
                        }
                    }
                    catch (Exception srcex)
                    {
                        Utility.LogToApplication(null, srcex);
                    }
                    /*Inserting the ChangeSet*/
                    try
                    {
                        for (int cs = 0; cs < _changeset.Length; cs++)
                        {
                            // Each changeset gets TargetVersionFrom as its id, matching the
                            // VersionFrom on the restored versions. If several were saved, they
                            // all receive that one id.
                            _changeset[cs].ChangeSetId = TargetVersionFrom;
                            _changeset[cs].CheckInNoteId = TargetCheckInNoteId;
                            TFSvc.tbl_ChangeSetCollection.Insert(_changeset[cs]);
                        }
                    }
                    catch (Exception srcex)
                    {
                        Utility.LogToApplication(null, srcex);
                    }
                    /*Inserting the Release Note*/
                    try
                    {
                        for (int rn = 0; rn < _releasenote.Length; rn++)
                        {
                            // Release notes and their details take the same new note id as the
                            // changesets' CheckInNoteId, keeping the changeset-to-note link.
                            _releasenote[rn].ReleaseNoteId = TargetCheckInNoteId;
                            TFSvc.tbl_ReleaseNoteCollection.Insert(_releasenote[rn]);
                        }
                    }
                    catch (Exception srcex)
                    {
                        Utility.LogToApplication(null, srcex);
                    }
                    /*Inserting the Release Note details*/
                    try
                    {
                        for (int rnt = 0; rnt < _releasenotedetails.Length; rnt++)
                        {
                            _releasenotedetails[rnt].ReleaseNoteId = TargetCheckInNoteId;
                            TFSvc.tbl_ReleaseNoteDetailsCollection.Insert(_releasenotedetails[rnt]);
                        }
                    }
                    catch (Exception srcex)
                    {
                        Utility.LogToApplication(null, srcex);
                    }
                    /*Inserting the local version*/
                    try
                    {
                        // Finds the saved local-version row whose child item is the solution
                        // folder and takes its parent path. Insert receives that path together
                        // with _restorePath.
                        foreach (tbl_LocalVersionRow lv in _localversion)
                        {
                            if (lv.LocalChildItem == _solutionName + "\\")
                            {
                                srcSolurionPath = lv.LocalParentPath;
                                break;
                            }
                        }
                        for (int lv = 0; lv < _localversion.Length; lv++)
                        {
                            _localversion[lv].ItemId = TargetItemId + (lv + 1);
                            _localversion[lv].VersionFrom = TargetVersionFrom;
                            // Workspace ids are remapped only off the source machine; on the same
                            // machine the saved ids are still valid.
                            if (_server != System.Environment.MachineName)
                            {
                                int mappedId;
                                _localversion[lv].WorkspaceId = wrkSpaceIds.TryGetValue(_localversion[lv].WorkspaceId, out mappedId) ? mappedId : WrkSpaceId;
                            }

                            TFSvc.tbl_LocalVersionCollection.Insert(_localversion[lv], srcSolurionPath, _restorePath);
                        }
                    }
                    catch (Exception srcex)
                    {
                        Utility.LogToApplication(null, srcex);
                    }
                    /*Inserting the Namespace*/
                    try
                    {
                        for (int nm = 0; nm < _namespace.Length; nm++)
                        {
                            // Namespace rows take the same positional ItemId and the new
                            // VersionFrom as the rest of the restored rows.
                            _namespace[nm].ItemId = TargetItemId + (nm + 1);
                            _namespace[nm].VersionFrom = TargetVersionFrom;
                            TFSvc.tbl_NamespaceCollection.Insert(_namespace[nm], _srcProjectName, _projectName);
                        }
                    }
                    catch (Exception srcex)
                    {
                        Utility.LogToApplication(null, srcex);
                    }
                }
                catch (Exception srcex)
                {
                    // Any failure outside the per-table blocks is logged, and the method returns
                    // normally, whereas Restore rethrows.
                    Utility.LogToApplication(null, srcex);
                }
            }
        }
        /*------------------------------------Restore on the different machine----------------------------------*/

        public void ClearSource(string Server, string _checkinPath)
        {
            // The parameter hides the field of the same name, so this method uses only its
            // arguments and needs no backup file. The quote-escaped path is matched anywhere in
            // each column.
            _checkinPath = EscapeSqlLiteral(_checkinPath);
            using (PelteMex.Data.CodeDB.TfsVersionControl TFSvc = new PelteMex.Data.CodeDB.TfsVersionControl(Utility.GetConnectionString(Server, "TfsVersionControl")))
            {
                try
                {
                    // Each delete is isolated, so a failure is logged and the next table is still
                    // cleared.
                    try
                    {
                        TFSvc.tbl_WorkspaceMappingCollection.Delete(string.Format("SourceServerItem Like '%{0}%'", _checkinPath));
                    }
                    catch (Exception srcex)
                    {
                        Utility.LogToApplication(null, srcex);
                    }
                    try
                    {
                        TFSvc.tbl_WorkingFolderCollection.Delete(string.Format("Serveritem like '%{0}%'", _checkinPath));
                    }
                    catch (Exception srcex)
                    {
                        Utility.LogToApplication(null, srcex);
                    }
                    try
                    {
                        // The order follows the same rule as Restore: content before files, and
                        // notes before changesets, because each subquery resolves through a table
                        // still present at that point.
                        TFSvc.tbl_ContentCollection.Delete(string.Format("fileid in (select distinct fileid from tbl_file where VersionFrom in (select distinct Versionfrom from tbl_version where fullpath like '%{0}%'))", _checkinPath));
                    }
                    catch (Exception srcex)
                    {
                        Utility.LogToApplication(null, srcex);
                    }
                    try
                    {
                        TFSvc.tbl_FileCollection.Delete(string.Format("VersionFrom in (select distinct Versionfrom from tbl_version where fullpath like '%{0}%')", _checkinPath));
                    }
                    catch (Exception srcex)
                    {
                        Utility.LogToApplication(null, srcex);
                    }
                    try
                    {
                        TFSvc.tbl_ReleaseNoteDetailsCollection.Delete(string.Format("ReleaseNoteId in(select checkinnoteid from tbl_changeset where ChangesetId in (select distinct Versionfrom from tbl_version where fullpath like '%{0}%'))", _checkinPath));
                    }
                    catch (Exception srcex)
                    {
                        Utility.LogToApplication(null, srcex);
                    }
                    try
                    {
                        TFSvc.tbl_ReleaseNoteCollection.Delete(string.Format("ReleaseNoteId in (select distinct checkinnoteid from tbl_changeset where ChangesetId in (select distinct Versionfrom from tbl_version where fullpath like '%{0}%'))", _checkinPath));
                    }
                    catch (Exception srcex)
                    {
                        Utility.LogToApplication(null, srcex);
                    }
                    try
                    {
                        TFSvc.tbl_ChangeSetCollection.Delete(string.Format("ChangesetId in (select distinct Versionfrom from tbl_version where fullpath like '%{0}%')", _checkinPath));
                    }
                    catch (Exception srcex)
                    {
                        Utility.LogToApplication(null, srcex);
                    }
                    try
                    {
                        // Local versions are removed by the VersionFrom values currently on
                        // tbl_version rows for the path.
                        TFSvc.tbl_LocalVersionCollection.Delete(string.Format("VersionFrom in (select distinct Versionfrom from tbl_version where fullpath like '%{0}%')", _checkinPath));
                    }
                    catch (Exception srcex)
                    {
                        Utility.LogToApplication(null, srcex);
                    }
                    try
                    {
                        TFSvc.tbl_NamespaceCollection.Delete(string.Format("fullpath like '%{0}%'", _checkinPath));
                    }
                    catch (Exception srcex)
                    {
                        Utility.LogToApplication(null, srcex);
                    }
                    try
                    {
                        // Versioned items are found through tbl_version, so this runs just before
                        // the version rows are removed.
                        TFSvc.tbl_VersionedItemCollection.Delete(string.Format("InitialVersionFrom in (select distinct versionfrom from tbl_version where fullpath like '%{0}%')", _checkinPath));
                    }
                    catch (Exception srcex)
                    {
                        Utility.LogToApplication(null, srcex);
                    }
                    try
                    {
                        // Runs last because every earlier subquery finds its rows through
                        // tbl_version. Unlike Restore, no Versionto bound is applied here.
                        TFSvc.tbl_VersionCollection.Delete(string.Format("fullpath like '%{0}%'", _checkinPath));
                    }
                    catch (Exception srcex)
                    {
                        Utility.LogToApplication(null, srcex);
                    }
                }
                catch (Exception srcex)
                {
                    Utility.LogToApplication(null, srcex);
                }
            }
        }

        /// <summary>
        /// Doubles single quotes so the value stays inside a quoted SQL literal. Example: "O'Neil"
        /// becomes "O''Neil". Null stays null.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Wraps LIKE metacharacters in brackets. "[" is replaced first because the later
        /// replacements add brackets that must not be escaped again. Example: "a_b%" becomes
        /// "a[_]b[%]".
        /// </summary>
        private static string EscapeLikePattern(string value)
        {
            return value == null ? null : value.Replace("[", "[[]").Replace("%", "[%]").Replace("_", "[_]");
        }

        /// <summary>
        /// Backup passes this instance, so every serializable field, paths and names included, is
        /// written to _location. A failure to open the file reaches the caller; a serialization
        /// error is caught, kept only in a local, and the stream is closed.
        /// </summary>
        void IStateManagement.SaveObject(object ItemToSave)
        {
            System.IO.FileStream fs;
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

            if (_overwrite)
            {
                fs = new System.IO.FileStream(_location,System.IO.FileMode.Create);
            }
            else
            {
                fs = new System.IO.FileStream(_location, System.IO.FileMode.Open);
            }

            try
            {
                bf.Serialize(fs, ItemToSave);
            }
            catch (Exception ex)
            {
                string ErrorMessage = ex.Message;
            }
            fs.Close();
        }

        /// <summary>
        /// Reads a Source from _location, with BackupFileBinder set on the formatter, and copies
        /// only the row arrays. Paths, names and _overwrite stay as the constructor set them.
        /// FileMode.Open throws FileNotFoundException if the file is absent.
        /// </summary>
        void IStateManagement.GetObject()
        {
            using (System.IO.FileStream fs = new System.IO.FileStream(_location, System.IO.FileMode.Open))
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                bf.Binder = new BackupFileBinder();

                Source s = (Source)bf.Deserialize(fs);
                _repInfo = s._repInfo;
                _wrkSpace = s._wrkSpace;
                _wrkSpaceMap = s._wrkSpaceMap;
                _verDef = s._verDef;
                _verItemDef = s._verItemDef;
                _file = s._file;
                _content = s._content;
                _changeset = s._changeset;
                _releasenote = s._releasenote;
                _releasenotedetails = s._releasenotedetails;
                _label = s._label;
                _labelentry = s._labelentry;
                _wrkfolder = s._wrkfolder;
                _mergehistory = s._mergehistory;
                _localversion = s._localversion;
                _namespace = s._namespace;
            }
        }


        /// <summary>
        /// Same pattern as SaveObject, but the target is "&lt;dir&gt;\&lt;project&gt;.dat".
        /// Example: "C:\bk" and "Proj" give "C:\bk\Proj.dat".
        /// </summary>
        void IStateManagement.SaveProject(object ItemToSave)
        {
            System.IO.FileStream fs;
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

            if (_overwrite)
            {
                fs = new System.IO.FileStream(_persistanceLocation + "\\" + _projectName + ".dat", System.IO.FileMode.Create);
            }
            else
            {
                fs = new System.IO.FileStream(_persistanceLocation + "\\" + _projectName + ".dat", System.IO.FileMode.Open);
            }

            try
            {
                bf.Serialize(fs, ItemToSave);
            }
            catch (Exception ex)
            {
                string ErrorMessage = ex.Message;
            }
            fs.Close();
        }

        /// <summary>
        /// Loads the project file but copies back only the version, versioned-item, changeset and
        /// namespace arrays; the other arrays keep their current values.
        /// </summary>
        void IStateManagement.GetProject()
        {
            using (System.IO.FileStream fs = new System.IO.FileStream(_persistanceLocation + "\\" + _projectName + ".dat", System.IO.FileMode.Open))
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                bf.Binder = new BackupFileBinder();
                Source s = (Source)bf.Deserialize(fs);
                _verDef = s._verDef;
                _verItemDef = s._verItemDef;
                _changeset = s._changeset;
                _namespace = s._namespace;
            }
        }
	 }
}
