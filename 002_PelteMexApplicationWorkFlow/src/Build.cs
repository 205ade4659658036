/*
 * Backs up a team project's build setup and restores it, either into the same Team Foundation
 * build database or into a new project. Backup reads the project's build group, agents and
 * definitions from the TfsBuild database and stores them by binary serialization in
 * build_{ProjectName}.dat. It also writes DefinitionDetails.xml, which holds each definition's
 * settings, its solution paths and the agents. Restore loads the .dat file and rewrites the
 * database rows for that group. RemoteRestore inserts the group and agents under the current
 * project URI, then rebuilds the definitions through the build client API from the XML. The
 * constructor must run first, because it sets the .dat path that every later step reads and
 * writes.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Microsoft.TeamFoundation.Build.Client;
using PelteMex.Data.BuildDB;

namespace PelteMex.Application.WorkFlow
{
    /// <summary>
    /// Build queue class
    /// </summary>
    [Serializable]
    public class Build:IStateManagement
    {
        /// <summary>
        /// Used in Backup to find the build group by its TeamProject column. RemoteRestore writes
        /// it into the restored group, so the group points at the target project.
        /// </summary>
        private string _projectUri;
        private string _projectName;
        private string _backupLocation;
        private string _server;
        /// <summary>
        /// Set from the constructor's CreateNew flag. It stops the constructor from loading saved
        /// state, and it makes SaveObject use FileMode.Create instead of FileMode.OpenOrCreate.
        /// </summary>
        private bool _overwrite;
        /// <summary>
        /// Full path of the serialized state file, backup folder plus \build_{ProjectName}.dat.
        /// Backup, Restore, RemoteRestore, SaveObject and GetObject all read or write it.
        /// </summary>
        private string _location;
        /// <summary>
        /// The table rows that make up the serialized state. Backup fills only the group, the
        /// agents and the definitions. Restore leaves a table's existing rows alone when its array
        /// is null.
        /// </summary>
        private tbl_BuildGroupRow _buildGroup;
        private tbl_BuildAgentRow[] _buildAgent;
        private tbl_BuildDefinitionRow[] _buildDefinition;
        private tbl_BuildRow[] _build;
        private tbl_BuildInformationRow[] _buildInfo;
        private tbl_BuildInformationFieldRow[] _buildInfoField;
        private tbl_BuildInformationTypeRow[] _buildInfoType;
        private tbl_BuildQueueRow[] _buildQueue;
        private tbl_PendingChangesetRow[] _pendingChangeset;
        private tbl_RetentionPolicyRow[] _retentionPolicy;
        private tbl_ScheduleRow[] _schedule;
        private tbl_WorkspaceTemplateRow[] _workspaceTemplate;
        private tbl_WorkspaceMappingRow[] _workspaceMapping;
        private TestRunRow[] _testRun;
        private TestResultRow[] _testResult;
        private RunStateRow[] _runState;
        private RunUpdateRow[] _runUpdate;
        private RunCoverageRow[] _runCoverage;
        private PlatformsFlavorsRow[] _platformFlavors;
            
        #region "Constructors..."
        /// <summary>
        /// Constructor...
        /// </summary>
        /// <param name="Server">name of tfs server</param>
        /// <param name="ProjectUri">Project Uri</param>
        /// <param name="BackupLocation">back up location</param>
        /// <param name="CreateNew">For create new or existing project</param>
        public Build(string Server,string ProjectName,string ProjectUri,string BackupLocation,bool CreateNew)
        {
            // The server name is used for the database connection strings and the build client
            // calls. The project name is used in file names, the XML root element and the build
            // API calls.
            _server = Server;
            _projectUri = ProjectUri;
            _projectName = ProjectName;
            _backupLocation = BackupLocation;
            _overwrite = CreateNew;
            // The backup folder must already exist. Without it nothing could be persisted, so
            // construction fails at once.
            if (System.IO.Directory.Exists(BackupLocation))
            {
                // Example: folder C:\Bak and project Alpha give C:\Bak\build_Alpha.dat.
                _location = BackupLocation + String.Format(@"\build_{0}.dat", ProjectName);
                // When a saved file exists and CreateNew is false, the fields are filled from it
                // now, so Restore and RemoteRestore work on the saved state.
                if (System.IO.File.Exists(_location) && !CreateNew)
                {
                    ((IStateManagement)this).GetObject();
                }
            }
            else
            {
                // Thrown before any state is loaded, so no half-initialised instance is returned.
                throw (new System.IO.DirectoryNotFoundException("Directory for persisting backup of build not found."));
            }
        }
        #endregion

        #region "Wrapper methods..."
        /// <summary>
        /// Backup build queue
        /// </summary>
        public bool Backup()
        {
            // Set to true once the database query finishes. It does not depend on whether a build
            // group was found.
            bool status = false;

                using (TfsBuild tfsBuild = new TfsBuild((Utility.GetConnectionString(_server, "TfsBuild"))))
                {
                    // Single quotes in the URI are doubled so the value fits inside the quoted
                    // filter literal.
                    _buildGroup = tfsBuild.BuildGroupCollection.GetRow("TeamProject = '" + EscapeFilterValue(_projectUri) + "'");
                    if (_buildGroup != null)
                    {
                        // Agents and definitions are fetched only when the project has a build
                        // group. Definitions are ordered by DefinitionId.
                        _buildAgent = tfsBuild.tbl_BuildAgentCollection.GetAsArray("GroupId = " + _buildGroup.GroupId, null);
                        _buildDefinition = tfsBuild.tbl_BuildDefinitionCollection.GetAsArray("GroupId = " + _buildGroup.GroupId,"DefinitionId");                       
                    }
                    status = true;
                }
            // With a group found, the whole object is serialized and the definition details go to
            // XML. The TFSBuild.proj left in the folder by BackupDefinitionDetails is a working
            // copy, so it is deleted afterwards.
            if (_buildGroup != null) 
            {
                ((IStateManagement)this).SaveObject(this);
                BackupDefinitionDetails(_projectName, _backupLocation, _buildDefinition, _buildAgent);
                if (System.IO.File.Exists(_backupLocation + @"\TFSBuild.proj"))
                {
                    System.IO.File.Delete(_backupLocation + @"\TFSBuild.proj");
                }
            }
            else
            {
                // With no group there is nothing to back up, so the entire backup folder is
                // deleted recursively, together with any other files in it.
                System.IO.Directory.Delete(_backupLocation, true); // delete it coz team project does not have build queue.
            }
            return status;                                   
        }
        /// <summary>
        /// Builds DefinitionDetails.xml under a root element named after the project. Each
        /// definition becomes a Definition element with Solution children, and each agent becomes
        /// an Agent element. The whole document is rewritten to disk after every appended element.
        /// </summary>
        private void BackupDefinitionDetails(string ProjectName, string BackupLocation, tbl_BuildDefinitionRow[] _buildDefinition, tbl_BuildAgentRow[] _buildAgent)
        {
            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
            System.IO.FileStream fs = null;
            try
            {
                // On first use the file is created with only an empty root element. Later calls
                // append to the existing document.
                if (!System.IO.File.Exists(BackupLocation + @"\DefinitionDetails.xml"))
                {
                    System.Xml.XmlTextWriter xmlWriter = new System.Xml.XmlTextWriter(BackupLocation + @"\DefinitionDetails.xml", null);
                    xmlWriter.Formatting = System.Xml.Formatting.Indented;
                    xmlWriter.WriteStartDocument(true);
                    xmlWriter.WriteStartElement(ProjectName);
                    xmlWriter.WriteEndElement();
                    xmlWriter.Flush();
                    xmlWriter.Close();
                }
                // This stream keeps the file open, so it is closed before each rewrite of the same
                // path below.
                fs = new System.IO.FileStream(BackupLocation + @"\DefinitionDetails.xml", System.IO.FileMode.Open);
                xmlDoc.Load(fs);

                // The root element has the project's name. list[0] is that root, and every new
                // element is appended to it.
                System.Xml.XmlNodeList list = xmlDoc.GetElementsByTagName(ProjectName);                

                // Build server details are read from the Team Foundation server named after the
                // local machine, not from _server.
                Microsoft.TeamFoundation.Client.TeamFoundationServer tfs = Microsoft.TeamFoundation.Client.TeamFoundationServerFactory.GetServer(System.Environment.MachineName);
                Microsoft.TeamFoundation.Build.Client.IBuildServer bs = (Microsoft.TeamFoundation.Build.Client.IBuildServer)tfs.GetService(typeof(Microsoft.TeamFoundation.Build.Client.IBuildServer));
            
                foreach(tbl_BuildDefinitionRow row in _buildDefinition)
                {

                    Microsoft.TeamFoundation.Build.Client.IBuildDefinition bd = bs.GetBuildDefinition(ProjectName, row.DefinitionName);
                    System.Xml.XmlElement xmlBDefinition = xmlDoc.CreateElement("Definition");
                    // Backslashes are removed from the name. The attribute names written here,
                    // including ConfogurationFolderPath, are read back by the same names in
                    // RestoreBuildDefinition.
                    xmlBDefinition.SetAttribute("Name", bd.Name.Replace("\\", ""));
                    xmlBDefinition.SetAttribute("Agent", bd.DefaultBuildAgent.Name);
                    xmlBDefinition.SetAttribute("ConfogurationFolderPath", bd.ConfigurationFolderPath);
                    xmlBDefinition.SetAttribute("Description", bd.Description);
                    xmlBDefinition.SetAttribute("DefaultDropLocation", bd.DefaultDropLocation);
                    
                    //Get the build configuration (.proj file) - Start
                    string bpFIlePath = Microsoft.TeamFoundation.VersionControl.Common.VersionControlPath.Combine(bd.ConfigurationFolderPath, Microsoft.TeamFoundation.Build.Common.BuildConstants.ProjectFileName);
                    // The definition's project file is downloaded from version control into the
                    // backup folder. Any earlier copy is deleted first, so each definition gets
                    // its own file.
                    Microsoft.TeamFoundation.VersionControl.Client.VersionControlServer vcs = (Microsoft.TeamFoundation.VersionControl.Client.VersionControlServer)tfs.GetService(typeof(Microsoft.TeamFoundation.VersionControl.Client.VersionControlServer));
                    Microsoft.TeamFoundation.VersionControl.Client.Item tfsBpItem = vcs.GetItem(bpFIlePath);
                    if(System.IO.File.Exists(BackupLocation + @"\TFSBuild.proj"))
                    {
                        System.IO.File.Delete(BackupLocation + @"\TFSBuild.proj");
                    }
                    tfsBpItem.DownloadFile(BackupLocation + @"\TFSBuild.proj");
                    //Get the build configuration (.proj file) - End
                    
                    //Get the solution that this build definition references - Starts
                    string[] sln = GetSolutionsToBuild(BackupLocation);

                    // Each solution path from the downloaded project file is stored with its
                    // backslashes turned into forward slashes.
                    for (int i = 0; i < sln.Length; i++)
                    {
                        System.Xml.XmlElement xmlSolution = xmlDoc.CreateElement("Solution");
                        xmlSolution.InnerText = sln[i].Replace("\\", "/");
                        xmlBDefinition.AppendChild(xmlSolution);
                    }
                    //Get the solution that this build definition references - Ends
                    
                    list[0].AppendChild(xmlBDefinition);
                    // Closing an already closed stream again has no effect. The stream must be
                    // closed before the writer reopens the same path.
                    fs.Close();
                    System.Xml.XmlTextWriter xmlWriter = new System.Xml.XmlTextWriter(BackupLocation + @"\DefinitionDetails.xml", null);
                    xmlWriter.Formatting = System.Xml.Formatting.Indented;
                    xmlDoc.WriteContentTo(xmlWriter);
                    xmlWriter.Close();
                }

                // Agents are written after all definitions, and the file is rewritten again after
                // each agent. No Solution children are added here.
                foreach (tbl_BuildAgentRow row in _buildAgent)
                {
                    System.Xml.XmlElement xmlAgent = xmlDoc.CreateElement("Agent");
                    xmlAgent.SetAttribute("Name", row.AgentName.Replace("\\", ""));
                    xmlAgent.SetAttribute("Description", row.Description);
                    xmlAgent.SetAttribute("BuildDirectory", row.BuildDirectory);
                    xmlAgent.SetAttribute("MachineName", row.MachineName);

                    list[0].AppendChild(xmlAgent);
                    fs.Close();
                    System.Xml.XmlTextWriter xmlWriter = new System.Xml.XmlTextWriter(BackupLocation + @"\DefinitionDetails.xml", null);
                    xmlWriter.Formatting = System.Xml.Formatting.Indented;
                    xmlDoc.WriteContentTo(xmlWriter);
                    xmlWriter.Close();
                } 
            }
            catch (Exception)
            {
                // On any failure the stream is closed and the exception is rethrown unchanged, so
                // Backup fails too.
                if (fs != null)
                {
                    fs.Close();
                }
                throw;
            }
        }

        /// <summary>
        /// Restore build queue
        /// </summary>
        public bool Restore()
        {
            // A missing state file means nothing was backed up, and that counts as success.
            bool status = false;
            if (!System.IO.File.Exists(_location))
            {
                status = true;
            }
            else
            {
                ((IStateManagement)this).GetObject();
                using (TfsBuild tfsBuild = new TfsBuild((Utility.GetConnectionString(_server, "TfsBuild"))))
                {
                    // Each table is handled in its own try block. A failure is logged and the next
                    // table is still attempted, and status is true whatever happens.
                    try
                    {
                        // The group, information types and pending changesets are updated in
                        // place. All other tables are cleared for this group and then reinserted.
                        tfsBuild.BuildGroupCollection.Update(_buildGroup);
                    }
                    catch (System.Exception ex)
                    {
                        Utility.LogToApplication(null, ex);
                    }                    
                    try
                    {
                        foreach (tbl_BuildInformationTypeRow row in _buildInfoType)
                        {
                            tfsBuild.BuildInformationTypeCollection.Update(row);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        Utility.LogToApplication(null, ex);
                    }                   
                    try
                    {
                        foreach (tbl_PendingChangesetRow row in _pendingChangeset)
                        {
                            tfsBuild.tbl_PendingChangesetCollection.Update(row);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        Utility.LogToApplication(null, ex);
                    }
                   
                    try
                    {
                        // The delete filters reach the rows through tbl_buildInformation,
                        // tbl_build and tbl_buildDefinition. So child tables are cleared first,
                        // while those parent rows still exist; otherwise the subqueries would
                        // match nothing.
                        if (_buildInfoField != null)
                        tfsBuild.BuildInformationFieldCollection.Delete("nodeId in ("
                                                                        + "Select NodeId from tbl_buildInformation where BuildId in "
                                                                        + "(Select BuildId from tbl_build where DefinitionId in "
                                                                        + "(Select DefinitionId from tbl_buildDefinition where GroupId = " + _buildGroup.GroupId + ")))");
                        // The null test covers only the statement right after it, the whole
                        // foreach. A null array therefore skips both the delete and the insert.
                        if (_buildInfoField != null)
                        foreach (tbl_BuildInformationFieldRow row in _buildInfoField)
                        {
                            tfsBuild.BuildInformationFieldCollection.Insert(row);
                        }

                    }
                    catch (System.Exception ex)
                    {
                        Utility.LogToApplication(null, ex);
                    }
                    
                    try
                    {
                        // Information rows are cleared after their fields, because the field
                        // delete above reaches them through tbl_buildInformation.
                        if (_buildInfo != null)
                        tfsBuild.BuildInformationCollection.Delete("BuildId in ("
                                                                   + "Select BuildId from tbl_build where DefinitionId in "
                                                                   + "(Select DefinitionId from tbl_buildDefinition where GroupId = " + _buildGroup.GroupId + "))");

                        if (_buildInfo != null)
                        foreach (tbl_BuildInformationRow row in _buildInfo)
                        {
                            tfsBuild.BuildInformationCollection.Insert(row);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        Utility.LogToApplication(null, ex);
                    }
                   
                    try
                    {
                        // Queue rows are matched through tbl_build and tbl_buildDefinition, so
                        // this runs before builds and definitions are deleted.
                        if (_buildQueue != null)
                        tfsBuild.tbl_BuildQueueCollection.Delete("BuildId in "
                                                                 + "(Select BuildId from tbl_build where DefinitionId in "
                                                                 + "(Select DefinitionId from tbl_buildDefinition where GroupId = " + _buildGroup.GroupId + "))");


                        if (_buildQueue != null)
                        foreach (tbl_BuildQueueRow row in _buildQueue)
                        {
                            tfsBuild.tbl_BuildQueueCollection.Insert(row);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        Utility.LogToApplication(null, ex);
                    }
                    
                    
                    try
                    {
                        // Retention policies link directly to DefinitionId, so only the definition
                        // table has to be present.
                        if (_retentionPolicy != null)
                        tfsBuild.tbl_RetentionPolicyCollection.Delete("DefinitionId in "
                                                                      + "(Select DefinitionId from tbl_buildDefinition where GroupId = " + _buildGroup.GroupId + ")");

                        if (_retentionPolicy != null)
                        foreach (tbl_RetentionPolicyRow row in _retentionPolicy)
                        {
                            tfsBuild.tbl_RetentionPolicyCollection.Insert(row);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        Utility.LogToApplication(null, ex);
                    }
                   
                    
                    try
                    {
                        if (_schedule != null)
                        tfsBuild.tbl_ScheduleCollection.Delete("DefinitionId in "
                                                               + "(Select DefinitionId from tbl_buildDefinition where GroupId = " + _buildGroup.GroupId + ")");
                        if (_schedule != null)
                        foreach (tbl_ScheduleRow row in _schedule)
                        {
                            tfsBuild.tbl_ScheduleCollection.Insert(row);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        Utility.LogToApplication(null, ex);
                    }
                    
                    
                    try
                    {
                        // Mappings are reached through tbl_workspacetemplate, so they are cleared
                        // before the templates below.
                        if (_workspaceMapping != null)
                        tfsBuild.tbl_WorkspaceMappingCollection.Delete("workspaceid in "
                                                                       + "(Select workspaceid from tbl_workspacetemplate where DefinitionId in "
                                                                       + "(Select DefinitionId from tbl_buildDefinition where GroupId = " + _buildGroup.GroupId + "))");
                        if (_workspaceMapping != null)
                        foreach (tbl_WorkspaceMappingRow row in _workspaceMapping)
                        {
                            tfsBuild.tbl_WorkspaceMappingCollection.Insert(row);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        Utility.LogToApplication(null, ex);
                    }
                    
                    
                    try
                    {
                        // Templates are cleared only after their mappings are gone.
                        if (_workspaceTemplate != null)
                        tfsBuild.tbl_WorkspaceTemplateCollection.Delete("DefinitionId in "
                                                                        + "(Select DefinitionId from tbl_buildDefinition where GroupId = " + _buildGroup.GroupId + ")");
                        if (_workspaceTemplate != null)
                        foreach (tbl_WorkspaceTemplateRow row in _workspaceTemplate)
                        {
                            tfsBuild.tbl_WorkspaceTemplateCollection.Insert(row);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        Utility.LogToApplication(null, ex);
                    }
                    
                    
                    try
                    {
                        // Builds are cleared after every table that finds its rows through
                        // tbl_build.
                        if (_build != null)
                        tfsBuild.BuildCollection.Delete("DefinitionId in "
                                                        + "(Select DefinitionId from tbl_buildDefinition where GroupId = " + _buildGroup.GroupId + ")");
                        if (_build != null)
                        foreach (tbl_BuildRow row in _build)
                        {
                            tfsBuild.BuildCollection.Insert(row);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        Utility.LogToApplication(null, ex);
                    }

                    try
                    {
                        // Definitions go last, because every earlier delete filter uses
                        // tbl_buildDefinition to find the group's rows. This block has no null
                        // check, so a null array makes the foreach throw, and the catch logs it.
                        tfsBuild.tbl_BuildDefinitionCollection.Delete("DefinitionId in "
                                                                + "(Select DefinitionId from tbl_buildDefinition where GroupId = " + _buildGroup.GroupId + ")");
                        foreach (tbl_BuildDefinitionRow row in _buildDefinition)
                        {
                            tfsBuild.tbl_BuildDefinitionCollection.Insert(row);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        Utility.LogToApplication(null, ex);
                    }
                }
                // Reached even when some blocks logged failures.
                status = true;
            }

            return status; 

        }
        /// <summary>
        /// Restores into another project's database, named by TFSDataTierName, instead of updating
        /// rows in place. It needs a saved state file and DefinitionDetails.xml in the backup
        /// folder.
        /// </summary>
        public void RemoteRestore(string TFSDataTierName)
        {
            // Without a state file the method does nothing and reports nothing.
            if (System.IO.File.Exists(_location))
            {
                ((IStateManagement)this).GetObject();
                using (TfsBuild tfsBuild = new TfsBuild((Utility.GetConnectionString(TFSDataTierName, "TfsBuild"))))
                {
                    try
                    {
                        // The group is re-pointed at this instance's project URI before it is
                        // inserted.
                        _buildGroup.TeamProject = _projectUri;
                        tfsBuild.BuildGroupCollection.Insert(_buildGroup);
                    }
                    catch (System.Exception ex)
                    {
                        Utility.LogToApplication(null, ex);
                    }

                    try
                    {
                        foreach (tbl_BuildAgentRow row in _buildAgent)
                        {
                            // Each agent is tied to the group id held by _buildGroup before it is
                            // inserted.
                            row.GroupId = _buildGroup.GroupId;
                            tfsBuild.tbl_BuildAgentCollection.Insert(row);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        Utility.LogToApplication(null, ex);
                    }
                    // Definitions are rebuilt through the build API against _server, not by
                    // inserting database rows.
                    RestoreBuildDefinition(_backupLocation);
                }
            }
        }

        /// <summary>
        /// Creates one definition for each Definition element, using only its first child as the
        /// solution path. The inner loop breaks after one pass, so a definition with no Solution
        /// child is skipped. Any error is logged and stops the remaining definitions.
        /// </summary>
        public void RestoreBuildDefinition(string BackupLocation)
        {
            try
            {
                System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
                xmlDoc.Load(BackupLocation + @"\DefinitionDetails.xml");
                System.Xml.XmlNodeList nodesDefs = xmlDoc.GetElementsByTagName("Definition");
                
                for (int i = 0; i < nodesDefs.Count; i++)
                {
                    for (int n = 0; n < nodesDefs.Item(i).ChildNodes.Count; n++)
                    {
                   
                        // The agent is looked up by name on _server for this project. If no agent
                        // has that name, null is passed on as the default agent.
                        CreateBuildDefinition(nodesDefs.Item(i).Attributes["Name"].Value, nodesDefs.Item(i).Attributes["Description"].Value,
                   nodesDefs.Item(i).Attributes["DefaultDropLocation"].Value, nodesDefs.Item(i).Attributes["ConfogurationFolderPath"].Value,
                   GetSingleBuildAgent(_server, _projectName, nodesDefs.Item(i).Attributes["Agent"].Value), nodesDefs.Item(i).ChildNodes[n].InnerText);
                        break;
                    }                
                }
            }
            catch (System.Exception ex)
            {
                Utility.LogToApplication(null, ex);
            }
        }
        /// <summary>
        /// Creates a definition in the current project from the given values, with default
        /// continuous integration. If its configuration folder has no project file, one is
        /// generated first.
        /// </summary>
        public void CreateBuildDefinition(string BuilddefName, string Description, string DefaultDropLocation, string ConfigurationFolderUri, Microsoft.TeamFoundation.Build.Client.IBuildAgent DefaultBuildAgent, string BuildSolutionpath)
        {
            Microsoft.TeamFoundation.Client.TeamFoundationServer tfs = Microsoft.TeamFoundation.Client.TeamFoundationServerFactory.GetServer(_server);
            Microsoft.TeamFoundation.Build.Client.IBuildServer bs = (Microsoft.TeamFoundation.Build.Client.IBuildServer)tfs.GetService(typeof(Microsoft.TeamFoundation.Build.Client.IBuildServer));
            Microsoft.TeamFoundation.Build.Client.IBuildDefinition bd = bs.CreateBuildDefinition(_projectName);
            
            bd.Name = BuilddefName;
            bd.ConfigurationFolderPath = ConfigurationFolderUri;
            bd.ContinuousIntegrationType = default(Microsoft.TeamFoundation.Build.Client.ContinuousIntegrationType);
            bd.DefaultBuildAgent = DefaultBuildAgent;
            bd.DefaultDropLocation = DefaultDropLocation;
           
            // A new project file has one solution and one Any CPU / Release configuration. It is
            // saved to the configuration folder before the definition itself is saved.
            if (!ProjectFileExists(bd.ConfigurationFolderPath))
            {
                Microsoft.TeamFoundation.Build.Client.IProjectFile TfsBuildProject = bd.CreateProjectFile();
                Microsoft.TeamFoundation.Build.Client.ISolutionToBuild solutionToBuild = TfsBuildProject.AddSolutionToBuild();
                solutionToBuild.SolutionPath = BuildSolutionpath;
                Microsoft.TeamFoundation.Build.Client.IConfigurationToBuild buildDebugConfiguration = TfsBuildProject.AddConfigurationToBuild();
                buildDebugConfiguration.Platform = "Any CPU";
                buildDebugConfiguration.Flavor = "Release";
                TfsBuildProject.Save(bd.ConfigurationFolderPath);
            }
            bd.Save();
        }
        /// <summary>
        /// Scans every agent of the team project and keeps the last one whose name matches exactly.
        /// Returns null when none match.
        /// </summary>
        private static Microsoft.TeamFoundation.Build.Client.IBuildAgent GetSingleBuildAgent(string Server, string teamProject, string AgentName)
        {
            Microsoft.TeamFoundation.Build.Client.IBuildAgent build = null;
            Microsoft.TeamFoundation.Client.TeamFoundationServer tfs = Microsoft.TeamFoundation.Client.TeamFoundationServerFactory.GetServer(Server);
            Microsoft.TeamFoundation.Build.Client.IBuildServer bs = (Microsoft.TeamFoundation.Build.Client.IBuildServer)tfs.GetService(typeof(Microsoft.TeamFoundation.Build.Client.IBuildServer));
            Microsoft.TeamFoundation.Build.Client.IBuildAgent[] agents = bs.QueryBuildAgents(teamProject);
            for (int i = 0; i < agents.Length; i++)
            {
                if (agents[i].Name == AgentName)
                {
                    build = agents[i];
                }
            }
            return build;
        }
        #endregion

        #region "Helper methods..."
        /// <summary>
        /// Reads the project file named by BuildConstants.ProjectFileName from the given folder.
        /// Returns one full version control path per SolutionToBuild element, or null when there
        /// are none.
        /// </summary>
        private string[] GetSolutionsToBuild(string configurationFolderPath)
        {            
            string[] sourcePath=null;
            string filePath = System.IO.Path.Combine(configurationFolderPath, Microsoft.TeamFoundation.Build.Common.BuildConstants.ProjectFileName);
            
            //Load project file
            XmlDocument projectFile = new XmlDocument();
            projectFile.LoadXml(System.IO.File.ReadAllText(filePath));

            XmlNodeList nodes = projectFile.GetElementsByTagName("SolutionToBuild");
            if (nodes.Count > 0)
            {
                sourcePath = new string[nodes.Count];
                for (int i = 0; i < nodes.Count; i++)
                {                  
                    // Everything up to the last forward slash of the Include value is dropped. For
                    // example, $(SolutionRoot)/src/App.sln becomes App.sln, which is then looked
                    // up by name.
                    sourcePath[i] = GetSolutionSourcePath(nodes[i].Attributes["Include"].Value.Remove(0, nodes[i].Attributes["Include"].Value.LastIndexOf("/") + 1));
                }
            }
            
            return sourcePath;
        }
        /// <summary>
        /// Finds the version row whose ChildItem equals the solution name plus a trailing
        /// backslash, and returns that row's FullPath.
        /// </summary>
        private string GetSolutionSourcePath(string SolutionName)
        {
            PelteMex.Data.CodeDB.tbl_VersionRow RowVersion = null;
            using (PelteMex.Data.CodeDB.TfsVersionControl MyVersionControl = new PelteMex.Data.CodeDB.TfsVersionControl(Utility.GetConnectionString(_server, "TfsVersionControl")))
            {
                // For App.sln the filter is ChildItem = 'App.sln\'.
                RowVersion = MyVersionControl.tbl_VersionCollection.GetRow("ChildItem = " + "'" + EscapeFilterValue(SolutionName) + @"\'");
            }
            return RowVersion.FullPath;
        }

        /// <summary>
        /// Doubles each single quote, so O'Brien becomes O''Brien inside a quoted filter. Null
        /// passes through unchanged.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        
        /// <summary>
        /// True only when the project file exists as a file, not deleted, at the latest version.
        /// </summary>
        private bool ProjectFileExists(string configurationFolderPath)
        {
            Microsoft.TeamFoundation.Client.TeamFoundationServer tfs = Microsoft.TeamFoundation.Client.TeamFoundationServerFactory.GetServer(_server);
            string filePath = Microsoft.TeamFoundation.VersionControl.Common.VersionControlPath.Combine(configurationFolderPath, Microsoft.TeamFoundation.Build.Common.BuildConstants.ProjectFileName);
            Microsoft.TeamFoundation.VersionControl.Client.VersionControlServer vcs = (Microsoft.TeamFoundation.VersionControl.Client.VersionControlServer)tfs.GetService(typeof(Microsoft.TeamFoundation.VersionControl.Client.VersionControlServer));
            return vcs.ServerItemExists(filePath, Microsoft.TeamFoundation.VersionControl.Client.VersionSpec.Latest, Microsoft.TeamFoundation.VersionControl.Client.DeletedState.NonDeleted, Microsoft.TeamFoundation.VersionControl.Client.ItemType.File);
        }
        #endregion

        #region IStateManagement Members
        /// <summary>
        /// Serializes the given object to _location. _overwrite chooses FileMode.Create over
        /// FileMode.OpenOrCreate.
        /// </summary>
        void IStateManagement.SaveObject(object ItemToSave)
        {
            System.IO.FileStream fs;
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            if (_overwrite)
            {
                fs = new System.IO.FileStream(_location, System.IO.FileMode.Create);
            }
            else
            {
                fs = new System.IO.FileStream(_location, System.IO.FileMode.OpenOrCreate);
            }
            bf.Serialize(fs, ItemToSave);
            fs.Close();
        }

        /// <summary>
        /// Deserializes a Build through the BackupFileBinder and copies only its table arrays.
        /// Server, project name, URI, locations and the overwrite flag keep this instance's values.
        /// </summary>
        void IStateManagement.GetObject()
        {
            using (System.IO.FileStream fs = new System.IO.FileStream(_location, System.IO.FileMode.Open))
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                bf.Binder = new BackupFileBinder();
                Build ts = (Build)bf.Deserialize(fs);
                this._buildGroup = ts._buildGroup;
                this._buildAgent = ts._buildAgent;
                this._buildDefinition = ts._buildDefinition;
                this._build = ts._build;
                this._buildInfo = ts._buildInfo;
                this._buildInfoField = ts._buildInfoField;
                this._buildInfoType = ts._buildInfoType;
                this._buildQueue = ts._buildQueue;
                this._pendingChangeset = ts._pendingChangeset;
                this._retentionPolicy = ts._retentionPolicy;
                this._schedule = ts._schedule;
                this._workspaceTemplate = ts._workspaceTemplate;
                this._workspaceMapping = ts._workspaceMapping;
                this._testRun = ts._testRun;
                this._testResult = ts._testResult;
                this._runState = ts._runState;
                this._runUpdate = ts._runUpdate;
                this._runCoverage = ts._runCoverage;
                this._platformFlavors = ts._platformFlavors;
            }
        }

        /// <summary>
        /// Empty; this class keeps no separate project state.
        /// </summary>
        void IStateManagement.SaveProject(object ItemToSave)
        {
        }

        /// <summary>
        /// Empty; there is no project state to load.
        /// </summary>
        void IStateManagement.GetProject()
        {
        }
        #endregion
    }
}
