/*
 * Backs up one work item through the Team Foundation work item client into an XML file, and later
 * writes the saved field values, links and attachments back onto the item with the same id. Backup
 * reads the fields into a one-row table and the hyperlinks, external links and related links into
 * three tables, downloads attachments into a per-item folder, then writes all tables with their
 * schema. Restore reads that file, opens the live item, copies field values, re-adds links and the
 * attachment files, and saves once. ProjectName must be set before either call, because both look
 * the project up by it. SaveObject/GetObject keep the row-array fields in a .bin file beside the
 * XML.
 */
using System;
using System.Data;
using System.IO;
using System.Net;
using Microsoft.TeamFoundation.Client;
using Microsoft.TeamFoundation.WorkItemTracking.Client;
using System.Data.SqlClient;
using System.Runtime.Serialization.Formatters.Binary;

using PelteMex.Data.WorkItemDB;

namespace PelteMex.Application.WorkFlow
{
    /// <summary>
    /// Serializable lets BinaryFormatter write and read a whole WorkItem in SaveObject/GetObject.
    /// </summary>
    [Serializable]
	public class WorkItem : IStateManagement
    {
        /// <summary>
        /// The row fields, public and private, are assigned only by GetObject; Backup and Restore
        /// use DataTables.
        /// </summary>
        public WorkItemsAreRow _workItem;
        private WorkItemsWereRow[] _workItemWere;
        private WorkItemsLatestRow _workItemLatest;
        public WorkItemFilesRow[] _files;
        public WorkItemLongTextsRow[] _texts;
        public StoredQueriesRow[] _storedqueries;
        private WorkItemTypesRow[] _wrkitemTypes;
        private LocalRelatedEdgesRow[] _wrkitemrelatededges;
        private LocalRelatedPointsRow[] _wrkitemrelatedpoints;

        public AttachmentRow[] _wrkItemAttachments;

        /// <summary>
        /// &lt;dir&gt;\wrkItem_&lt;id&gt;.xml; SaveObject and GetObject swap the extension for
        /// .bin.
        /// </summary>
        private string _location;
        private bool _overwrite;
        private string _server;
        private int _id;
        private string _name;
        /// <summary>
        /// Attachments live under &lt;dir&gt;\Attachments\&lt;id&gt;, in both Backup and Restore.
        /// </summary>
        private string _backupLocation;
        private string  DFLT_CONN_STR = "Server={0};Database={1};Integrated Security = SSPI";

        /// <summary>
        /// The directory is checked before any field is set. ProjectName is not set here and needs
        /// its own assignment.
        /// </summary>
        public WorkItem(string PersistanceLocation, bool CreateNew, string Server, int Id)
        {
            if (Directory.Exists(PersistanceLocation))
                _location = PersistanceLocation + string.Format("\\wrkItem_{0}.xml", Id);
            else
                throw new DirectoryNotFoundException("Directory for persisting backup of work item not found.");

            _overwrite = CreateNew;
            _server = Server;
            _id = Id;
            _backupLocation = PersistanceLocation;
        }

        #region Properties

        public int ID
        {
            get { return _id; }
        }
        public string ProjectName
        {
            get { return _name; }
            set { _name = value; }
        }

        #endregion

        #region public methods

        /// <summary>
        /// Connecting, authenticating and fetching the item happen outside the try and can throw to
        /// the caller. Everything after that is caught and only logged, and the XML file is not
        /// written in that case.
        /// </summary>
        public void Backup(string TFSServerName)
        {
            TeamFoundationServer tfs = new TeamFoundationServer(TFSServerName, Utility.TFSICredential);

            tfs.EnsureAuthenticated();

            //item store
            WorkItemStore wiStore = (WorkItemStore)tfs.GetService(typeof(WorkItemStore));

            //project to backup
            Microsoft.TeamFoundation.WorkItemTracking.Client.Project project = wiStore.Projects[ProjectName];
            WorkItemTypeCollection wrkTypes = project.WorkItemTypes;

            //work item to show attributes
            Microsoft.TeamFoundation.WorkItemTracking.Client.WorkItem workItem = wiStore.GetWorkItem(_id);

            DataTable wrkItemInfo = new System.Data.DataTable("WIInfo");
            DataRow dr = null;
            
            try{
                //Add columns in the datatable to store the work item info.
                //to restore from it later
                foreach (Field field in workItem.Fields)
                {
                    try
                    {
                        // Identity and path fields get no column. Their values, set in the next
                        // loop, throw on the missing column and are dropped by the empty catch, so
                        // they never reach the file. A field name that appears twice also fails in
                        // Columns.Add and is skipped.
                        if ((field.Name != "Assigned To") && (field.Name != "Created By") && (field.Name != "Changed By")
                            && (field.Name != "Authorized as") && (field.Name != "Activated By") && (field.Name != "Area Path")
                                && (field.Name != "Iteration Path"))
                            wrkItemInfo.Columns.Add(new System.Data.DataColumn(field.Name, typeof(object)));
                    }
                    catch (Exception) { }
                }

                // One row holds the whole item; Restore reads Rows[0] of WIInfo.
                dr = wrkItemInfo.NewRow();

                //Fill in values to the data table columns
                foreach (Field field in workItem.Fields)
                {
                    try
                    {
                        //attribute to column mapping
                        dr[field.Name] = field.Value;
                    }
                    catch (Exception) { }
                }

                wrkItemInfo.Rows.Add(dr);
                
                //Hyper links dataset to write
                DataSet backup = new DataSet();
                backup.Tables.Add(wrkItemInfo);

                DataTable hyperLinks = new System.Data.DataTable("HyperLink");
                hyperLinks.Columns.Add("Location", typeof(string));
                hyperLinks.Columns.Add("Comment", typeof(string));

                //External Link dataset to write
                DataTable extLinks = new System.Data.DataTable("ExternalLink");
                extLinks.Columns.Add("RegisteredLinkTypeName", typeof(string));
                extLinks.Columns.Add("Uri", typeof(string));
                extLinks.Columns.Add("Comment", typeof(string));

                //Related links dataset to write
                DataTable linkedWorkItems = new System.Data.DataTable("RelatedLink");
                linkedWorkItems.Columns.Add("RelatedWorkItemId", typeof(int));
                linkedWorkItems.Columns.Add("Comment", typeof(string));

                Hyperlink hyperLink = null;
                ExternalLink extLink = null;
                RelatedLink relItem = null;

                LinkCollection links = workItem.Links;

                // Links are sorted by BaseType into the three tables; links of any other base type
                // are not saved.
                if (links.Count > 0)//store all link type infos in data tables
                {
                    foreach (Link link in links)
                    {
                        //Hyper link info
                        if (link.BaseType == BaseLinkType.Hyperlink)
                        {
                            hyperLink = (Hyperlink)link;
                            hyperLinks.Rows.Add(hyperLink.Location, hyperLink.Comment);
                        }
                        //External link info
                        else if (link.BaseType == BaseLinkType.ExternalLink)
                        {
                            extLink = (ExternalLink)link;
                            // The registered link type name is stored so Restore can look it up
                            // again in the store's RegisteredLinkTypes.
                            extLinks.Rows.Add(extLink.ArtifactLinkType.Name, extLink.LinkedArtifactUri, extLink.Comment);
                        }
                        //Related link info
                        else if (link.BaseType == BaseLinkType.RelatedLink)
                        {
                            relItem = (RelatedLink)link;
                            linkedWorkItems.Rows.Add(relItem.RelatedWorkItemId, relItem.Comment);
                        }
                    }
                }

                //Write the datasets in an xml file
                backup.Tables.Add(hyperLinks);
                backup.Tables.Add(extLinks);
                backup.Tables.Add(linkedWorkItems);

                //download all attachments for the work item
                //to restore later
                if (workItem.Attachments.Count > 0)
                {
                    // This table exists only when the item has attachments. Its Id column holds
                    // the work item id for every row, not an attachment id; the rows follow the
                    // download order.
                    DataTable attachmentTable = new System.Data.DataTable("Attachments");
                    attachmentTable.Columns.Add("Id", typeof(int));
                    attachmentTable.Columns.Add("Comment", typeof(string));

                    // Example: _backupLocation "C:\bk" and item 42 give "C:\bk\Attachments\42".
                    string dirPath = _backupLocation + "\\Attachments\\" + workItem.Id;
                    Directory.CreateDirectory(dirPath);

                    WebClient webclient = new WebClient();
                    // The cast throws InvalidCastException if the server credentials are not a
                    // NetworkCredential; inside the try this is only logged.
                    webclient.Credentials = (NetworkCredential)tfs.Credentials;
                    foreach (Attachment item in workItem.Attachments)
                    {
                        // GetAttachmentPath keeps each download inside dirPath and throws for a
                        // name that does not resolve to a file in it.
                        webclient.DownloadFile(item.Uri, GetAttachmentPath(dirPath, item.Name));

                        attachmentTable.Rows.Add(workItem.Id, item.Comment);
                    }

                    backup.Tables.Add(attachmentTable);
                }

                //Write the work item attachment location path and comment

                backup.WriteXml(_location, XmlWriteMode.WriteSchema);
                
            }
            catch (Exception ex)
            {
                Utility.LogToApplication(null, ex);
            }
        }

        /// <summary>
        /// UICredentialsProvider can prompt the user when authentication needs input. Field and
        /// link failures are swallowed one at a time, but errors in reading the file or adding
        /// attachments reach the caller, and Save is then never called.
        /// </summary>
        public void Restore(string Server)
        {
            DataSet restore = new DataSet();
            restore.ReadXml(_location, XmlReadMode.ReadSchema);

            TeamFoundationServer tfs = new TeamFoundationServer(Server, new UICredentialsProvider());
            tfs.EnsureAuthenticated();

            //item store
            WorkItemStore wiStore = (WorkItemStore)tfs.GetService(typeof(WorkItemStore));

            //project to backup
            Microsoft.TeamFoundation.WorkItemTracking.Client.Project project = wiStore.Projects[ProjectName];
            WorkItemTypeCollection wrkTypes = project.WorkItemTypes;

            //work item to show attributes
            Microsoft.TeamFoundation.WorkItemTracking.Client.WorkItem workItem = wiStore.GetWorkItem(_id);
            // Open puts the item into edit mode before any field value is assigned.
            workItem.Open();

            foreach (DataColumn col in restore.Tables["WIInfo"].Columns)
            {
                try
                {
                    // ID is skipped. A column with no matching field makes the indexer throw, and
                    // the catch skips it. Values are assigned as strings, and the client converts
                    // them to the field's type.
                    if (workItem.Fields[col.ColumnName].Name != "ID")
                        workItem.Fields[col.ColumnName].Value = restore.Tables["WIInfo"].Rows[0][col.ColumnName].ToString();
                }
                catch(Exception){}
            }
            //Work items restore
            //Add links to other artifacts
            //Add links to other work items
            Hyperlink hlink = null;
            ExternalLink extlink = null;
            RegisteredLinkType artifactLink = null;
            RelatedLink linkWiToWi = null;

            if (restore.Tables["HyperLink"].Rows.Count > 0)
            {
                // Each row has its own try, so one bad link does not stop the rest; links already
                // on the item are kept.
                for (int i = 0; i < restore.Tables["HyperLink"].Rows.Count; i++)
                {
                    try
                    {
                        //add Hyperlinks(info) to the workitem
                        hlink = new Hyperlink(restore.Tables["HyperLink"].Rows[i]["Location"].ToString());
                        hlink.Comment = restore.Tables["HyperLink"].Rows[i]["Comment"].ToString();
                        workItem.Links.Add(hlink);
                    }
                    catch (Exception) { }
                }
            }

            if (restore.Tables["ExternalLink"].Rows.Count > 0)
            {
                for (int i = 0; i < restore.Tables["ExternalLink"].Rows.Count; i++)
                {
                    try
                    {
                        // Resolves the saved type name against the link types registered on the
                        // target server.
                        artifactLink = wiStore.RegisteredLinkTypes[restore.Tables["ExternalLink"].Rows[i]["RegisteredLinkTypeName"].ToString()];
                        extlink = new ExternalLink(artifactLink, restore.Tables["ExternalLink"].Rows[i]["Uri"].ToString());
                        extlink.Comment = restore.Tables["ExternalLink"].Rows[i]["Comment"].ToString();
                        workItem.Links.Add(extlink);
                    }
                    catch (Exception) { }
                }
            }

            if (restore.Tables["RelatedLink"].Rows.Count > 0)
            {
                for (int i = 0; i < restore.Tables["RelatedLink"].Rows.Count; i++)
                {
                    try
                    {
                        //link to related item
                        linkWiToWi = new RelatedLink(Convert.ToInt32(restore.Tables["RelatedLink"].Rows[i]["RelatedWorkItemId"]));
                        linkWiToWi.Comment = restore.Tables["RelatedLink"].Rows[i]["Comment"].ToString();
                        workItem.Links.Add(linkWiToWi);
                    }
                    catch (Exception) { }
                }
            }

            //add attachments to the work item
            string dirPath = _backupLocation + "\\Attachments\\" + _id;

            if(Directory.Exists(dirPath))
            {
                DirectoryInfo dirInfo = new DirectoryInfo(dirPath);            
                FileInfo[] files = dirInfo.GetFiles(); //Getting file info in to an array

                // The i-th file in the folder gets the comment of the i-th Attachments row, so
                // files and rows are paired by position alone.
                for (int i = 0; i < files.Length; i++)
                {
                    workItem.Attachments.Add(new Attachment(dirPath + "\\" + files[i].Name, 
                        restore.Tables["Attachments"].Rows[i]["Comment"].ToString()));
                }
            }
            // One Save commits the field values, links and attachments together.
            workItem.Save();
        }

        #endregion

        #region private methods

        /// <summary>
        /// Path.GetFileName drops any directory part of the name, and the result is normalized and
        /// must start with the folder path plus a separator. Example: folder "C:\bk\Attachments\42"
        /// and "a/../../x.txt" give "C:\bk\Attachments\42\x.txt". ".." resolves to the parent and
        /// fails the prefix test. The trailing separator stops a sibling such as "...\420\x" from
        /// matching, and the length test rejects a name that resolves to the folder itself.
        /// </summary>
        private static string GetAttachmentPath(string dirPath, string attachmentName)
        {
            string basePath = Path.GetFullPath(dirPath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string filePath = Path.GetFullPath(Path.Combine(basePath, Path.GetFileName(attachmentName)));

            if (!filePath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase) || filePath.Length == basePath.Length)
                throw new InvalidOperationException(string.Format("Attachment name '{0}' does not denote a file in the attachment folder.", attachmentName));

            return filePath;
        }

        #endregion

        #region Interface Methods

        /// <summary>
        /// Example: wrkItem_42.xml becomes wrkItem_42.bin. OpenOrCreate makes the file when
        /// missing, and because it does not truncate, the new bytes are written over the start of
        /// any existing file.
        /// </summary>
        void IStateManagement.SaveObject(object ItemToSave)
        {
            FileStream fStream;
            BinaryFormatter binFormatter = new BinaryFormatter();

            if (_overwrite)
            { fStream = new FileStream(Path.ChangeExtension(_location, ".bin"), FileMode.Create); }
            else
            { fStream = new FileStream(Path.ChangeExtension(_location, ".bin"), FileMode.OpenOrCreate); }

            binFormatter.Serialize(fStream, ItemToSave);
            fStream.Close();
        }


        /// <summary>
        /// A missing .bin file throws FileNotFoundException. The Binder controls type binding, and
        /// the cast needs a WorkItem in the file. Only the row fields are copied, so this instance
        /// keeps its own id, paths and project name.
        /// </summary>
        void IStateManagement.GetObject()
        {
            using (FileStream fStream = new FileStream(Path.ChangeExtension(_location, ".bin"), FileMode.Open))
            {
                BinaryFormatter binFormatter = new BinaryFormatter();
                binFormatter.Binder = new BackupFileBinder();

                WorkItem resurrection = (WorkItem)binFormatter.Deserialize(fStream);

                _workItem = resurrection._workItem;
                _workItemLatest = resurrection._workItemLatest;
                _workItemWere = resurrection._workItemWere;
                _files = resurrection._files;
                _texts = resurrection._texts;
                _storedqueries = resurrection._storedqueries;
                _wrkitemTypes = resurrection._wrkitemTypes;
                _wrkitemrelatededges = resurrection._wrkitemrelatededges;
                _wrkitemrelatedpoints = resurrection._wrkitemrelatedpoints;
                _wrkItemAttachments = resurrection._wrkItemAttachments;
            }
        }
                

        void IStateManagement.SaveProject(object ItemToSave)
        { }
        void IStateManagement.GetProject()
        { }

        #endregion
    }
}
