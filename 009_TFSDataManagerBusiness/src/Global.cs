using System;
using System.Data;
using System.Xml;
using System.IO;
using System.Reflection;
using PelteMex.TFS.Management;
using static PelteMex.TFS.Management.Utility;
using System.Data.SqlClient;
using Microsoft.Win32;
using Microsoft.TeamFoundation.Client;

namespace TFSDataManager.Business
{
    //<summary>
    //This class deals with common methods of server management.
    //</summary>

    public class Global
    {
        #region SQL Constants

        private const string DFLT_CONN_STR = "Server={0};Database={1};Integrated Security=SSPI";
        private const string DFLT_RMTCONN_STR = "Server={0};Database={1};uid={2};pwd={3}";

        #endregion

        #region all private fields are declared below.

        #region private fields are declared here.

        ServiceProvider _sp;
        String _msg;
        string _caption;
        // folder of the application
        private string appnpath = System.IO.Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath) + "\\";

        #endregion

        #endregion

        #region ctor
        public Global()
        {
            _sp = new ServiceProvider();
        }
        #endregion

        #region All Static Fields are declared Here
        /// <summary>
        /// These statics are shared by the whole process, so every Global instance and caller sees
        /// the same values.
        /// </summary>
        public static string ProjectName = null;
        public static string ProjectURI = null;
        public static string ProjectStatus = null;
        public static string ProjectTemplateID = null;
        public static string EntityTitle = null;
        public static string EntityType = null;
        public static string EntityState = null;
        public static string RSUserName = null;
        public static string RSUserPassword = null;

        // folder to save image name on disk        
        public static string WRK_FLDR = System.IO.Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath) + "\\Image\\";
        #endregion

        public System.Data.DataTable TFSInfo(Uri ServerURI, string TFSDataTier)
        {
            DataTable result = null;
            try
            {
                // The empty table made here is replaced at once by the provider's result.
                result = new System.Data.DataTable();
                result = _sp.GetRegisteredDatabases(ServerURI, TFSDataTier);
            }

            catch (Exception Err)
            {
                throw Err;
            }

            return result;
        }

        ///<summary>
        ///Uses Name,Port and application servers of all teamfoundationserver.
        ///<param name="nothig">parameter to use.</param>
        ///<returns>returns server name,port and application server name.</returns>
        ///</summary>
        public DataTable GetTFSServerList()
        {
            DataTable _dtTFSServerList = CreateTFSServerListTable();
            try
            {
                // An empty <ServerList/> root is created on first use, so the reads and appends
                // below always find a file with that root.
                if (!File.Exists(appnpath + "ServerList.xml"))
                {
                    XmlTextWriter _xTxtWriter = new XmlTextWriter(appnpath + "ServerList.xml", null);
                    _xTxtWriter.Formatting = Formatting.Indented;
                    _xTxtWriter.WriteStartDocument(false);
                    _xTxtWriter.WriteStartElement("ServerList");
                    _xTxtWriter.WriteEndElement();
                    _xTxtWriter.Flush();
                    _xTxtWriter.Close();
                }
                // Read errors are logged inside UpdateServerListTable and not rethrown, so a
                // corrupt file yields an empty table.
                UpdateServerListTable(_dtTFSServerList);
            }
            catch (Exception err)
            {
                _sp.LogApplicationErrorOnServer(null, err);
                throw err;
            }
            return _dtTFSServerList;
        }

        ///<summary>
        ///This method is to create datatable to get the TFS servername ,URI.
        ///<param name="nothing">parameter to use.</param>
        ///<returns>returns a table.</returns>
        ///</summary>
        public DataTable CreateTFSServerListTable()
        {
            DataTable _dtTFSServerListTable = new DataTable();
            try
            {
                _dtTFSServerListTable.TableName = "ServerListTable";
                DataColumn _colServerName = new DataColumn("Name", typeof(string));
                DataColumn _colServerURI = new DataColumn("URI", typeof(string));
                _dtTFSServerListTable.Columns.Add(_colServerName);
                _dtTFSServerListTable.Columns.Add(_colServerURI);
            }
            catch (Exception err)
            {
                // Errors here are logged and swallowed, so the caller may get a table without its
                // columns.
                _sp.LogApplicationErrorOnServer(null, err);
            }
            return _dtTFSServerListTable;
        }

        /// <summary>
        /// This method to Return Validation details of the TFS Server. 
        /// </summary>
        /// <param name="_ServerName">string to get the entered name of permitted TFS server.</param>
        /// <param name="_port">set port configuration</param>
        /// <returns>True if server is Validate else meaage will be displayed.</returns>
        public bool ValidateTFSServerName(string _ServerName,int _port)
        {
            try
            {
                RegistryKey objReg = Registry.LocalMachine;

                string _connectServer;
                if (_ServerName.ToUpper() == System.Environment.MachineName.ToUpper())
                {
                    _connectServer = "http://"+_ServerName + ":8080";
                    TeamFoundationServer _tfsServer = new TeamFoundationServer(_connectServer, new UICredentialsProvider());
                    // EnsureAuthenticated throws if the user cannot sign in, so a server is
                    // written to the list only after it has authenticated.
                    _tfsServer.EnsureAuthenticated();
                    // The server URI goes into the parameter named _port, and true means append.
                    UpdateXMLFile(_ServerName, _tfsServer.Uri.ToString(), true);
                }
                else
                {
                    _connectServer = "http://"+_ServerName + ":8080";
                    TeamFoundationServer _tfsServer = new TeamFoundationServer(_connectServer, new UICredentialsProvider());
                    _tfsServer.EnsureAuthenticated();
                    UpdateXMLFile(_ServerName, _tfsServer.Uri.ToString(), true);
                }

                return true;
            }
            catch (Exception Err)
            {
                throw Err;
            }
        }

        ///<summary>
        ///This method to save the appended file on local storage or delete from local storage.
        ///<param name="option">To manage the xml file .</param>
        ///<returns>null.</returns>
        ///</summary>
        public void UpdateXMLFile(string _ServerName, string _port, bool option)
        {
            try
            {
                // open the xml file.
                if (option)
                {
                    FileStream fst = new FileStream(appnpath + "ServerList.xml", FileMode.Open);
                    XmlDocument docxml = new XmlDocument();
                    docxml.Load(fst);

                    XmlNodeList nodelist;
                    nodelist = docxml.GetElementsByTagName("ServerList");

                    XmlElement eletemp = docxml.CreateElement("Server");
                    // The name is stored in upper case, and the values go into the markup
                    // unescaped.
                    eletemp.InnerXml = @"<Name>" + _ServerName.ToUpper() + "</Name><URI>" + _port + "</URI>";
                    // Only the first ServerList element gets the new entry, and a name already in
                    // the list is added again.
                    nodelist[0].AppendChild(eletemp);
                    // The read stream has to be closed before the file is reopened for writing
                    // below.
                    fst.Close();

                    //save xml.
                    XmlTextWriter _xTxtWriterUp = new XmlTextWriter(appnpath + "ServerList.xml", null);
                    _xTxtWriterUp.Formatting = Formatting.Indented;
                    docxml.WriteContentTo(_xTxtWriterUp);
                    _xTxtWriterUp.Close();
                }
                else
                {
                    //remove from it from xml.
                    FileStream fst = new FileStream(appnpath + "ServerList.xml", FileMode.Open);
                    XmlDocument docxml = new XmlDocument();
                    docxml.Load(fst);

                    XmlNodeList nodelist;
                    nodelist = docxml.GetElementsByTagName("Server");

                    // Walks the live node list from the end, so removing an entry shifts none of
                    // those still to be visited.
                    for (int i = nodelist.Count - 1; i >= 0; i--)
                    {
                        // The stored name is upper-cased, and so is the name to remove.
                        if (nodelist[i].FirstChild.InnerText.ToUpper() == _ServerName.ToUpper())
                        {
                            nodelist[i].ParentNode.RemoveChild(nodelist[i]);
                        }
                    }
                    fst.Close();

                    //save xml.
                    XmlTextWriter _xTxtWriterUp = new XmlTextWriter(appnpath + "ServerList.xml", null);
                    _xTxtWriterUp.Formatting = Formatting.Indented;
                    docxml.WriteContentTo(_xTxtWriterUp);
                    _xTxtWriterUp.Close();
                }
            }
            catch (Exception err)
            {
                // Errors are logged and not rethrown, so callers cannot tell whether the file
                // changed.
                _sp.LogApplicationErrorOnServer(null, err);
            }
        }

        ///<summary>
        ///This method to update the table with the tfs servers existed in the network.
        ///<param name="_dtTFSServerList">Datatable is passed as parameter.</param>
        ///<returns>null.</returns>
        ///</summary>
        public void UpdateServerListTable(DataTable _dtTFSServerList)
        {
            DataRow _drTFSServerList = null;
            FileStream fst = null;
            try
            {
                fst = new FileStream(appnpath + "ServerList.xml", FileMode.Open);
                XmlDocument docxml = new XmlDocument();
                docxml.Load(fst);

                XmlNodeList nodelist;
                nodelist = docxml.GetElementsByTagName("Server");

                for (int i = 0; i < nodelist.Count; i++)
                {
                    _drTFSServerList = _dtTFSServerList.NewRow();
                    // The first child is read as Name and the last as URI, following the order
                    // UpdateXMLFile writes them in.
                    _drTFSServerList["Name"] = nodelist[i].FirstChild.InnerText;
                    _drTFSServerList["URI"] = nodelist[i].LastChild.InnerText;
                    _dtTFSServerList.Rows.Add(_drTFSServerList);
                }
            }
            catch (Exception err)
            {
                _sp.LogApplicationErrorOnServer(null, err);
            }
            finally
            {
                if (fst != null)
                    fst.Close();
            }
        }

        /// <summary>
        /// This method to read the work item data file
        /// </summary>
        /// <param name="backupLocation"></param>
        /// <returns></returns>
        public DataTable ReadDATFile(string backupLocation)
        {
            return _sp.ReadWrkItemDATFile(backupLocation);
        }

        /// <summary>
        /// This method to roll back the transaction in case of failure.
        /// </summary>
        public int RollBackTransaction(string ServerName, int TypeID)
        {
            using (SqlConnection conn = new SqlConnection())
            {
            int transactionId = 0;
            string SqlServerName = _sp.GetTFSDataTierName(ServerName);
            conn.ConnectionString = String.Format(DFLT_CONN_STR, SqlServerName, "TFSManagement");
            if (conn.State != ConnectionState.Open) conn.Open();
            SqlCommand cmd = conn.CreateCommand();
            // The most recent transaction is taken to be the one with the highest ID for that
            // type.
            cmd.CommandText = "select max(ID) From Transactions where TypeID =" + TypeID;
            try
            {
                //execute query
                transactionId = Convert.ToInt32(cmd.ExecuteScalar());
                cmd.CommandText = "Delete From Transactions where ID =" + transactionId;
                cmd.ExecuteNonQuery();
            }
            catch (Exception exp)
            { }
            return transactionId;
            }
        }

        /// <summary>
        /// Return Machine name
        /// </summary>
        /// <param name="Server"></param>
        /// <returns></returns>
        public string GetDataTierName(string Server)
        {
            return _sp.GetTFSDataTierName(Server);
        }

        #region All public properties are declared below.

        #region Public Properties are declared here.

        //properties to get the private field in other classes which refered this class.
        public string MessageText
        {
            get { return _msg; }
            set { _msg = value; }

        }

        public string Caption
        {
            get { return _caption; }
            set { _caption = value; }
        }

        #endregion

        #endregion

        #region all global enum types are declared here.

        /// <summary>
        /// this enum holds the types of backup and migration.
        /// </summary>
        public enum BackupType
        {
            /// <summary>
            /// These values are meant to line up with TypeID in the Transactions table, as
            /// RollBackTransaction filters on that column.
            /// </summary>
            BackupServer = 1,
            BackupProject = 2,
            BackupItem = 3,
            BackupWorkItems = 4,
            BackupDocument = 5,
            BackupSourceCode = 6,
            BackupReports = 7,
            MigrateReports = 8,
            MigrateWorkItems = 9,
            MigrateDocuments = 10,
            MigrateSourceCode = 11,
            MigrateProject = 12
        }

        #endregion
    }
}
