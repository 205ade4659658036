/*
 * Backs up one team project's rows from the integration and work-item-tracking databases into a
 * single XML file with its schema, and writes them back from that file. Backup queries each table
 * through the data-layer wrappers, filtering by project name, by the project id read from the
 * first result or by the project URI, loops over earlier results to gather ACLs and node security
 * objects, and writes everything as one DataSet. Restore reads that DataSet back and, table by
 * table, tries an insert or an update and falls back to the other, then restores each tree node's
 * work items through ItemNode. The constructor fixes the file path that Backup, Restore and the
 * binary SaveObject/GetObject pair all use.
 */
using System;
using System.Data;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Microsoft.TeamFoundation.Client;
using Microsoft.TeamFoundation.WorkItemTracking.Client;
using PelteMex.Data.WorkItemDB;
using System.Resources;

using PelteMex.Data.IntegrationDB;

namespace PelteMex.Application.WorkFlow
{    
    /// <summary>
    /// Serializable lets SaveObject hand a whole Project, row-array fields included, to
    /// BinaryFormatter, and lets GetObject read it back.
    /// </summary>
    [Serializable]
    public class Project : IStateManagement
    {
        /// <summary>
        /// Full path of the backup file, built once in the constructor; Backup writes it, Restore
        /// reads it, and SaveObject writes its binary output to the same path.
        /// </summary>
        private string        _location;
        /// <summary>
        /// Chooses FileMode.Create or FileMode.Open in SaveObject.
        /// </summary>
        private bool          _overwrite;
        private string        _server;
        private string        _name;
        /// <summary>
        /// Project URI; its text goes into LIKE filters on the uri and object_id columns.
        /// </summary>
        private Uri           _url;

        /// <summary>
        /// Row-array fields are assigned only by GetObject from a deserialized copy; Backup and
        /// Restore work on DataTables and never read them.
        /// </summary>
        private tbl_registry_entryRow[] _tfs_reg_entries;
        private tbl_registration_extended_attributesRow[] _tfs_ext_attributes;
        /// <summary>
        /// LastModified reads and writes through this row, so it is null, and the property throws,
        /// until GetObject assigns it.
        /// </summary>
        private tbl_projectsRow _projectToBackup;
        public tbl_project_propertiesRow[] _tfs_projectPropColl;

        private tbl_security_aclsRow[] _permissionsPerProjectColl;
        private tbl_security_projectsRow[] _tfs_projectSercurityColl;
        private tbl_security_objectsRow[] _securityObjectsPerProjectColl;

        private tbl_nodesRow[] _tfs_nodesColl;
        private tbl_security_objectsRow[] _securityObjectsPerNodeColl;
        private TreeNodesRow[] _itemNodes;
        private xxTreeRow[] _xxTree;

        #region Constructors

        /// <summary>
        /// Fields are set before the directory check. A missing directory throws
        /// DirectoryNotFoundException. Example: "C:\bk" and "Alpha" give "C:\bk\project_Alpha.xml".
        /// </summary>
        public Project(string PersistanceLocation, bool CreateNew, string Server, string ProjectName, Uri ProjectLocation)
        {
            this._overwrite  = CreateNew;
            this._server     = Server;
            this._name    = ProjectName;
            this._url        = ProjectLocation;

            if (Directory.Exists(PersistanceLocation))
                _location = PersistanceLocation + string.Format( "\\project_{0}.xml", ProjectName);
            else
                throw new DirectoryNotFoundException("Directory for persisting backup of workitems not found.");
        }

        #endregion

        #region Properties

        /// <summary>
        /// Proxies Last_update of the row loaded by GetObject.
        /// </summary>
        public DateTime LastModified
        {
            get { return _projectToBackup.Last_update; }
            set { _projectToBackup.Last_update = value; }
        }

        public string SavedLocation
        {
            get { return _location; }
        }
        #endregion

        #region public methods

        /// <summary>
        /// Integration tables use one connection string and the tree tables use the
        /// work-item-tracking one; the order of Tables.Add matters less than the table names,
        /// because Restore looks tables up by name.
        /// </summary>
        public void Backup()
        {            
            //IntegrationDB
            string ConnectionString = Utility.GetConnectionString(_server, "TfsIntegration");
            //WorkItemDB
            string WiDBConnectionString = Utility.GetConnectionString(_server, "TfsWorkItemTracking");

            tbl_Projects projects = new tbl_Projects(ConnectionString);
            tbl_project_properties projectProperties = new tbl_project_properties(ConnectionString);
            tbl_security_projects projectSecurity = new tbl_security_projects(ConnectionString);
            tbl_security_objects projectSecurityObjects = new tbl_security_objects(ConnectionString);

            tbl_nodes projectNodes = new tbl_nodes(ConnectionString);
            TreeNodes nodeAncestorsList = new TreeNodes(WiDBConnectionString);
            xxTree  itemNodes = new xxTree(WiDBConnectionString);

            tbl_security_acls securityAcls = new tbl_security_acls(ConnectionString);

            //get the entire project information
            DataTable projectInfo = projects.GetAsDataTable(string.Format("project_name = '{0}'", EscapeLiteral(this._name)), null);
            // Only the first matching row supplies project_id; with no project of that name
            // Rows[0] throws and nothing is written.
            System.Guid project_id = (Guid)projectInfo.Rows[0]["project_id"];

            //get the entire project properties
            DataTable projectProp = projectProperties.GetAsDataTable(string.Format("project_id = '{0}'", project_id), null, _server);
            
            //get project security information
            DataTable projectSecurityInfo = projectSecurity.GetAsDataTable(string.Format("uri Like '%{0}%'", EscapeLiteral(this._url)), null, _server);
            
            //Get project security objects
            DataTable securityObjectsPerProject = projectSecurityObjects.GetAsDataTable(string.Format("object_id Like '%{0}%' AND class_id = '{1}'", EscapeLiteral(this._url), "PROJECT"), null, _server);

            // permissionPerProject collects the ACL rows of every PROJECT security object, one
            // query per object id.
            DataTable innerPermissionColl = null;  
            DataTable permissionPerProject = null;

            foreach (DataRow dr in securityObjectsPerProject.Rows)
            {
                //get the object Id for the project
                //to get the project specific permission settings
                innerPermissionColl = securityAcls.GetAsDataTable(string.Format("oid = {0}", dr["Oid"].ToString()), null, _server);
                
                // The first non-empty result becomes the collector and later ones are merged in.
                // Example: oids A (0 rows), B (3), C (2). A's empty table is kept, B replaces it
                // because its count is 0, C is merged, giving 5 rows unless a primary key combines
                // duplicates.
                if (permissionPerProject != null && permissionPerProject.Rows.Count > 0)
                {
                    if (innerPermissionColl.Rows.Count > 0)
                    {
                        permissionPerProject.Merge(innerPermissionColl);
                    }
                }
                else
                {
                    permissionPerProject = new DataTable();
                    permissionPerProject = innerPermissionColl;
                }
            }
            
            //get all the nodes from tbl_nodes for current project
            DataTable projectAllNodeObjects = projectNodes.GetAsDataTable(string.Format("project_id = '{0}'", project_id), null, _server);
            
            // Same collect-and-merge pattern, here for CSS_NODE security objects whose object_id
            // contains a node Id of this project.
            DataTable innerNodeSecurityColl = null;
            DataTable securityObjectsForNode = new DataTable();
            foreach (DataRow dr in projectAllNodeObjects.Rows)
            {
                innerNodeSecurityColl = projectSecurityObjects.GetAsDataTable(string.Format("object_id Like '%{0}%' AND class_id = '{1}'", dr["Id"].ToString(), "CSS_NODE"), null, _server);
                if (securityObjectsForNode != null && securityObjectsForNode.Rows.Count > 0)
                {
                    if (innerNodeSecurityColl.Rows.Count > 0)
                    {
                        securityObjectsForNode.Merge(innerNodeSecurityColl);
                    }
                }
                else
                {
                    securityObjectsForNode = new DataTable();
                    securityObjectsForNode = innerNodeSecurityColl;
                }
            }

            //Merge the two resultant tables
            for (int i = 0; i < securityObjectsForNode.Rows.Count; i++)
                securityObjectsPerProject.Merge(securityObjectsForNode, true);

            /*Get project nodes AncestorsList*/
            DataTable NodeAncestorsList = nodeAncestorsList.GetNodeAncestorsByName(_server, _name);
            // The column name has a space, so it is bracketed; InDeletedTreeFlag = 0 leaves out
            // tree entries flagged as deleted.
            DataTable itemNodesList = itemNodes.GetAsDataTable(string.Format("[Team Project] = '{0}' and InDeletedTreeFlag = 0", EscapeLiteral(_name)), null, _server);

            //Serialize the resultant tables to a file
            DataSet backup = new DataSet();
            backup.Tables.Add(projectInfo);
            backup.Tables.Add(projectProp);
            backup.Tables.Add(projectSecurityInfo);
            // A project with no security objects leaves permissionPerProject null; an empty
            // tbl_security_acls table is added so that Restore's Tables["tbl_security_acls"].Rows
            // lookup finds a table.
            if (permissionPerProject == null)
                permissionPerProject = new DataTable("tbl_security_acls");
            backup.Tables.Add(permissionPerProject);
            backup.Tables.Add(projectAllNodeObjects);
            backup.Tables.Add(securityObjectsPerProject);
            /*Project nodes AncestorsList*/
            backup.Tables.Add(NodeAncestorsList);
            backup.Tables.Add(itemNodesList);
            // WriteSchema stores column types, so ReadXml with ReadSchema can restore project_id
            // as a Guid for the cast in Restore.
            backup.WriteXml(_location, XmlWriteMode.WriteSchema);
        }

        /// <summary>
        /// Writes tables in dependency order, the project row first and tree-node work items last.
        /// A failure of the second attempt on any table is logged and not rethrown, so later tables
        /// are still tried.
        /// </summary>
        public void Restore()
        {
            string ConnectionString = Utility.GetConnectionString(_server, "TfsIntegration");

            DataSet restore = new DataSet();
            // The file must exist from an earlier Backup; ReadSchema rebuilds the column types
            // stored by WriteSchema.
            restore.ReadXml(_location, XmlReadMode.ReadSchema);

            tbl_Projects projects = new tbl_Projects(ConnectionString);
            tbl_project_properties projectProperties = new tbl_project_properties(ConnectionString);
            tbl_security_projects projectSecurity = new tbl_security_projects(ConnectionString);
            tbl_security_objects projectSecurityObjects = new tbl_security_objects(ConnectionString);

            tbl_nodes projectNodes = new tbl_nodes(ConnectionString);
            TreeNodes nodeAncestorsList = new TreeNodes(Utility.GetConnectionString(_server, "TfsWorkItemTracking"));
            xxTree itemNodes = new xxTree(Utility.GetConnectionString(_server, "TfsWorkItemTracking"));

            tbl_security_acls securityAcls = new tbl_security_acls(ConnectionString);

            // If the insert throws for any reason, an update filtered by project name is tried
            // instead.
            if (restore.Tables["tbl_projects"].Rows.Count > 0)
            {
                try {
                    projects.Insert(_server, _location, restore.Tables["tbl_projects"]);
                }
                catch (Exception) {
                    try {
                        projects.Update(_server, _location, restore.Tables["tbl_projects"], string.Format("project_name = '{0}'", EscapeLiteral(this._name)), null);
                    }
                    catch (Exception exUpdateTbl)
                    {                            
                        Utility.LogToApplication(null, exUpdateTbl);
                    }
                }
            }

            // Read even when tbl_projects had no rows, so a backup with an empty project table
            // throws here.
            Guid project_id = (Guid)restore.Tables["tbl_projects"].Rows[0]["project_id"];

            if (restore.Tables["tbl_project_properties"].Rows.Count > 0)
            {
                try {
                    projectProperties.Insert(_server, _location, restore.Tables["tbl_project_properties"]); 
                }
                catch (Exception) {
                    try { 
                        projectProperties.Update(_server, _location, restore.Tables["tbl_project_properties"], string.Format("project_id = '{0}'", project_id), null); 
                    }
                    catch (Exception exUpdateTbl) {
                        Utility.LogToApplication(null, exUpdateTbl);
                    }
                }
            }

            // Security tables try the update first and the insert second, the reverse of the
            // project, property and node tables.
            if (restore.Tables["tbl_security_projects"].Rows.Count > 0)
            {
                try {
                    projectSecurity.Update(_server, _location, restore.Tables["tbl_security_projects"], string.Format("uri Like '%{0}%'", EscapeLiteral(this._url)), null);
                }
                catch (Exception) {
                    try {
                        projectSecurity.Insert(_server, _location, restore.Tables["tbl_security_projects"]);
                    }
                    catch (Exception exUpdateTbl) {
                        Utility.LogToApplication(null, exUpdateTbl);
                    }
                }
            }

            if (restore.Tables["tbl_security_objects"].Rows.Count > 0)
            {
                try {
                    // No filter is passed here, unlike the filtered updates above.
                    projectSecurityObjects.Update(_server, _location, restore.Tables["tbl_security_objects"]);
                }
                catch (Exception) {
                    try {
                        projectSecurityObjects.Insert(_server, _location, restore.Tables["tbl_security_objects"]);
                    }
                    catch (Exception exUpdateTbl) {
                        Utility.LogToApplication(null, exUpdateTbl);
                    }
                }
            }

            if (restore.Tables["tbl_security_acls"].Rows.Count>0)
            {
                //restore the entire tbl_security_acls table
                try {
                    securityAcls.Update(_server, _location, restore.Tables["tbl_security_acls"]);
                }
                catch (Exception) {
                    try {
                        securityAcls.Insert(_server, _location, restore.Tables["tbl_security_acls"]);
                    }
                    catch (Exception exUpdateTbl) {
                        Utility.LogToApplication(null, exUpdateTbl);
                    }
                }
            }

            //restore all nodes present under this project
            if (restore.Tables["tbl_nodes"].Rows.Count > 0)
            {
                try {
                    projectNodes.Insert(_server, _location, restore.Tables["tbl_nodes"]);
                }
                catch (Exception) {
                    try {
                        projectNodes.Update(_server, _location, restore.Tables["tbl_nodes"], string.Format("project_id = '{0}'", project_id), null);
                    }
                    catch (Exception exUpdateTbl) {
                        Utility.LogToApplication(null, exUpdateTbl);
                    }
                }
            }                

            //restore the work items under each tree node
            //****************Project Work items Restore**********
            ItemNode itemsOfNode;
            // Each TreeNodes row names one tree node whose work items are restored. Example:
            // _location "D:\bk\Project Info\project_Alpha.xml" has parent "D:\bk\Project Info",
            // which becomes "D:\bk\" and then "D:\bk\WorkItems".
            foreach (DataRow rw in restore.Tables["TreeNodes"].Rows)
            {
                itemsOfNode = new ItemNode(Directory.GetParent(_location).ToString().Replace("Project Info", "") + "WorkItems",
                                                false,
                                                _server,
                                                Convert.ToInt32(rw["ID"].ToString()),
                                                _name);

                itemsOfNode.Restore();
            }
        }
        #endregion

        #region private methods

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted filter literal: O'Neil becomes
        /// O''Neil. A Uri passes through Convert.ToString first.
        /// </summary>
        private static string EscapeLiteral(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        #endregion

        #region Interface Methods
        
        /// <summary>
        /// Serializes the object it is given, not necessarily this one. With _overwrite false the
        /// file must already exist, since FileMode.Open throws FileNotFoundException otherwise.
        /// </summary>
        void IStateManagement.SaveObject(object ItemToSave)
        {
            FileStream fStream;
            BinaryFormatter binFormatter = new BinaryFormatter();

            if (_overwrite)
            { fStream = new FileStream(_location, FileMode.Create); }
            else
            { fStream = new FileStream(_location, FileMode.Open); }
            
            binFormatter.Serialize(fStream, ItemToSave);
            fStream.Close();
        }

        /// <summary>
        /// The Binder decides which types the formatter may bind while reading. The cast throws
        /// InvalidCastException if the file holds anything but a Project. Only the row-array fields
        /// are copied, so this instance keeps its own path, server, name and URL.
        /// </summary>
        void IStateManagement.GetObject()
        {
            using (FileStream fStream = new FileStream(_location, FileMode.Open))
            {
                BinaryFormatter binFormatter = new BinaryFormatter();
                binFormatter.Binder = new BackupFileBinder();
                Project resurrection = (Project)binFormatter.Deserialize(fStream);

                _permissionsPerProjectColl = resurrection._permissionsPerProjectColl;
                _projectToBackup = resurrection._projectToBackup;
                _securityObjectsPerNodeColl = resurrection._securityObjectsPerNodeColl;
                _securityObjectsPerProjectColl = resurrection._securityObjectsPerProjectColl;
                _tfs_ext_attributes = resurrection._tfs_ext_attributes;
                _tfs_nodesColl = resurrection._tfs_nodesColl;
                _tfs_projectPropColl = resurrection._tfs_projectPropColl;
                _tfs_projectSercurityColl = resurrection._tfs_projectSercurityColl;
                _tfs_reg_entries = resurrection._tfs_reg_entries;
                _itemNodes = resurrection._itemNodes;
                _xxTree = resurrection._xxTree;
            }
        }
        
        void IStateManagement.SaveProject(object ItemToSave)
        { }
        void IStateManagement.GetProject()
        { }
        
        #endregion
    }
}
