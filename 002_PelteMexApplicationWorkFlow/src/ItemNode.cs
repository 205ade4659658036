/*
 * Backs up one tree node of a work-item tracking database (its node row, ID pairs and properties)
 * to an XML file with an embedded schema, and writes those rows back on restore. The constructor
 * fixes the file path and derives a sibling directory for work items. Backup first backs up every
 * work item whose AreaID equals the node id, then writes the XML. Restore pushes each non-empty
 * table back to the database. The IStateManagement members binary-serialize to the same path as
 * the XML backup, so whichever writes last replaces the other.
 */
using System;
using PelteMex.Data.WorkItemDB;
using System.Data;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace PelteMex.Application.WorkFlow
{
    /// <summary>
    /// Serializable so that GetObject can rebuild an instance through BinaryFormatter and copy its
    /// four data fields back.
    /// </summary>
    [Serializable]
    public class ItemNode : IStateManagement
    {
        #region Members

        /// <summary>
        /// ID reads through this row and throws ApplicationException while it is null.
        /// </summary>
        private TreeNodesRow _nodeInfo;

        private TreeIDPairsRow[] _pairs;

        private TreePropertiesRow[] _properties;

        private WorkItem[] _workItems;

        /// <summary>
        /// Backup file path, for example "C:\B\Nodes" with Id 7 gives "C:\B\Nodes\node_7.xml".
        /// </summary>
        private string _location;

        /// <summary>
        /// String.Replace changes every "Nodes" in the path, so "C:\B\Nodes" becomes
        /// "C:\B\WorkItems".
        /// </summary>
        private string _wrkItemLocation;

        /// <summary>
        /// Selects FileMode.Create or FileMode.Open in SaveObject.
        /// </summary>
        private bool _overwrite;

        private string _server;

        private int _id;

        private string _projectName;
        #endregion

        #region Private Methods

        #endregion

        #region Public Methods

        public ItemNode(string PersistanceLocation, bool CreateNew,  
                            string Server, int Id, string ProjectName)
        {
            // The directory is checked before any field is set, so the constructor either throws
            // or leaves a usable path.
            if (Directory.Exists(PersistanceLocation))
            {
                _location = PersistanceLocation
                    + String.Format("\\node_{0}.xml", Id);

                _wrkItemLocation = PersistanceLocation.Replace("Nodes", "WorkItems");
            }
            else
            {
                throw new DirectoryNotFoundException(
                    "Directory for persisting backup of node not found.");
            }
            _overwrite = CreateNew;
            _server = Server;
            _id = Id;
            _projectName = ProjectName;
        }

        #endregion

        #region Public Properties

        public int ChangerID
        {
            get { return _nodeInfo.ChangerID; }
            set { _nodeInfo.ChangerID = value; }
        }

        public int ID
        {
            get
            {
                if (_nodeInfo == null)
                {
                    throw new ApplicationException(
                        "Root node not initalized for work item.");
                }

                return _nodeInfo.ID;
            }
        }

        #endregion

        public void Backup(string TFSServerName)
        {
            string connection = Utility.GetConnectionString(_server, "TfsWorkItemTracking");

            TreeNodes tn = new TreeNodes(connection);
            TreeIDPairs tip = new TreeIDPairs(connection);
            TreeProperties tp = new TreeProperties(connection);

            // Each filter formats _id straight into the text: nodes match on id, pairs on AboveID,
            // properties on AreaID.
            DataTable treeNodes = tn.GetAsDataTable(string.Format("id = {0}", _id), null);
            DataTable treeIDPairs = tip.GetAsDataTable(string.Format("AboveID={0}", _id), null, _server);
            DataTable treeProper = tp.GetAsDataTable(string.Format("AreaID={0}", _id), null, _server);

            WorkItemsAre workItemIds = new WorkItemsAre(Utility.GetConnectionString(_server,
                                                                "TfsWorkItemTracking"));
            DataTable dt = workItemIds.GetAsDataTable(String.Format("AreaID={0}", _id), null);
            // Each work item is backed up before the node XML is written, so an exception here
            // leaves no new node file.
            foreach (DataRow dr in dt.Rows)
            {
                WorkItem wi = new WorkItem(this._wrkItemLocation, true, _server, Convert.ToInt32(dr["ID"].ToString()));
                wi.ProjectName = _projectName;
                wi.Backup(TFSServerName);
            }

            // Restore finds tables by the names TreeNodes, TreeIDPairs and TreeProperties, so the
            // tables must carry those names when written.
            DataSet ds = new DataSet();
            ds.Tables.Add(treeNodes);
            ds.Tables.Add(treeIDPairs);
            ds.Tables.Add(treeProper);
            ds.WriteXml(_location, XmlWriteMode.WriteSchema);
        }

        public void Restore()
        {

            DataSet ds = new DataSet();
            string connection = Utility.GetConnectionString(_server, "TfsWorkItemTracking");
            // ReadSchema rebuilds the tables from the schema that Backup embedded. A missing table
            // name yields null from Tables[...], and the Rows access that follows then throws.
            ds.ReadXml(_location, XmlReadMode.ReadSchema);

            TreeNodes nodes = new TreeNodes(connection);

            // Empty tables are skipped, so no database call is made for them.
            if (ds.Tables["TreeNodes"].Rows.Count > 0)
            {
                try
                {
                    // Node rows are updated in place, while pairs below are inserted.
                    nodes.Update(_location, ds.Tables["TreeNodes"]);
                }
                catch (Exception)
                {
                    throw;
                    
                }
            }

            TreeIDPairs pairs = new TreeIDPairs(connection);

            if (ds.Tables["TreeIDPairs"].Rows.Count > 0)
            {
                try
                {
                    pairs.Insert(_server, _location, ds.Tables["TreeIDPairs"]);
                }
                catch (Exception)
                {
                    throw;
                    
                }
               
            }

            TreeProperties properties = new TreeProperties(connection);

            // Properties try Update first. Any exception from it leads to an Insert of the same
            // table, and a failure there propagates to the caller.
            if (ds.Tables["TreeProperties"].Rows.Count > 0)
            {
                try
                {
                    properties.Update(_server, _location, ds.Tables["TreeProperties"]);
                }
                catch (Exception)
                {
                    try
                    {
                        properties.Insert(_server, _location, ds.Tables["TreeProperties"]);
                    }
                    catch (Exception)
                    {
                        throw;
                        
                    }  
                }             
            }
        }

        #region IStateManagement Members

        /// <summary>
        /// With _overwrite the file is created or truncated. Otherwise it must already exist and is
        /// written from the start without truncation.
        /// </summary>
        void IStateManagement.SaveObject(object ItemToSave)
        {
            FileStream fs;
            BinaryFormatter formatter = new BinaryFormatter();
            if (_overwrite)
            {
                fs = new FileStream(_location, FileMode.Create);
            }
            else
            {
                fs = new FileStream(_location, FileMode.Open);
            }
            formatter.Serialize(fs, ItemToSave);
            fs.Close();
        }

        void IStateManagement.GetObject()
        {
            //set fileStream in the open-for-read mode and
            //open state file
            FileStream fs = new FileStream(_location, FileMode.Open);

            //Declare a binary formatter for object deserialization
            BinaryFormatter formatter = new BinaryFormatter();
            // Types named in the stream are resolved through BackupFileBinder.
            formatter.Binder = new BackupFileBinder();

            //deserialize state object from the stream
            ItemNode obj = (ItemNode)formatter.Deserialize(fs);
            fs.Close();

            //Copy members into this instance
            this._nodeInfo = obj._nodeInfo;
            this._pairs = obj._pairs;
            this._properties = obj._properties;
            this._workItems = obj._workItems;
        }

        /// <summary>
        /// Both project members are empty for nodes.
        /// </summary>
        void IStateManagement.SaveProject(object ItemToSave)
        {
        }

        void IStateManagement.GetProject()
        {
        }

        #endregion
    }
}
