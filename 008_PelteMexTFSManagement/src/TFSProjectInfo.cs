/*
 * Wraps a Team Foundation project description in an object that can be used across application
 * domains, copying the project's URI, name and status. The constructor also looks up service URLs
 * in the TfsIntegration database to build admin, project site, server and UNC addresses. Node XML,
 * structure and creation date come from callers through the setters.
 */
using System;
using System.Xml;
using Microsoft.TeamFoundation.Server; using ProjectInfo = Microsoft.TeamFoundation.Server.ProjectInfo;
using PelteMex.Data.IntegrationDB;
using PelteMex.TFS.Management.Data;

namespace PelteMex.TFS.Management
{
    /// <summary>
    /// Deriving from MarshalByRefObject makes remote callers reach this instance through a proxy
    /// rather than a serialized copy.
    /// </summary>
    public class TFSProjectInfo : MarshalByRefObject
    {
        #region Member variables

        private Uri _location;
        private string _name;
        private int _status;
        private DateTime _dateCreated;
        private Uri _wssSite;
        private XmlDocument _nodesXML;
        private ProjectStructure _structure;
        private Uri _wssAdmin;
        private Uri _baseServer;
        private Uri _baseUnc;

        #endregion

        public TFSProjectInfo(ProjectInfo ProjectInformation, string ServerName)
        {
            _location = new Uri(ProjectInformation.Uri);
            _name = ProjectInformation.Name;
            // The status enum is kept as its integer value.
            _status = (int)ProjectInformation.Status;

            _nodesXML = new XmlDocument();
            // With no resolver, XML loaded through Nodes cannot pull in external DTDs or entities.
            _nodesXML.XmlResolver = null;

            // set our site url from the project name
            using (PelteMex.Data.IntegrationDB.TfsIntegration db = new PelteMex.Data.IntegrationDB.TfsIntegration(Utility.GetConnectionString(ServerName, "TfsIntegration")))
            {
                // Each URL is picked by row position, so the query must return at least four rows
                // in a fixed order, or an IndexOutOfRangeException is thrown.
                PelteMex.Data.IntegrationDB.tbl_service_interfaceRow[] rows = db.tbl_service_interfaceCollection.GetByFk_registry_entry_id(4);
                this._wssAdmin = new Uri(rows[0].Url);
                this._wssSite = new Uri(rows[2].Url + "/" + _name);
                this._baseServer = new Uri(rows[1].Url);
                this._baseUnc = new Uri(rows[3].Url);
            }
        }

        #region Properties

        public Uri Location
        {
            get { return _location; }
            set { _location = value; }
        }
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        public string Server
        {
            get { return _baseServer.Host; }
        }
        public int Status
        {
            get { return _status; }
            set { _status = value; }
        }
        /// <summary>
        /// The constructor never sets this value, so it stays DateTime.MinValue until a caller
        /// assigns it.
        /// </summary>
        public DateTime DateCreated
        {
            get { return _dateCreated; }
            set { _dateCreated = value; }
        }
        public Uri WSS
        {
            get { return _wssSite; }
            set { _wssSite = value; }
        }
        public string Nodes
        {
            get { return _nodesXML.OuterXml; }
            // The string is parsed into the held XmlDocument, and malformed XML throws an
            // XmlException.
            set { _nodesXML.LoadXml(value); }
        }
        public ProjectStructure Structure
        {
            get { return _structure; }
            set { _structure = value; }
        }
        #endregion
        
    }
}
