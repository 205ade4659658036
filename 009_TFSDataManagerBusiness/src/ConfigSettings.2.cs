/*
 * Reads and rewrites the XML config files that sit next to the running assembly: the tool's own
 * TFSDataManager.exe.config and the agent's PelteMex.Agent.exe.config. UpdateConfigFile edits
 * appSettings values and the client endpoint address in the tool's file, saves it, then calls
 * UpdateAgentConfigFile so the agent's service endpoint uses the same port. ReadConfigFile and
 * ReadSetting read single appSettings values back, the latter through loadConfigDocument. Every
 * path is built from the assembly's folder, so the files are found wherever the program is
 * installed.
 */
using System;
using System.Configuration;
using System.Xml;
using System.IO;
using System.Reflection;

namespace TFSDataManager.Business
{
    public class ConfigSettings
    {
        /// <summary>
        /// CodeBase is a file URI; its local path gives the folder of the assembly, where the
        /// config files are.
        /// </summary>
        private static string ConfigFile = Path.Combine(Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath), "TFSDataManager.exe.config");
        /// <summary>
        /// Folder of the assembly with a trailing backslash, so a file name can be appended to it
        /// directly.
        /// </summary>
        string appnpath = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath) + "\\";
        string ConfigFile1 = Path.Combine(Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath), "TFSDataManager.vshost.exe");
        /// <summary>
        /// Path of the agent's config file in the same folder; UpdateAgentConfigFile reads and
        /// rewrites it.
        /// </summary>
        string AgentConfigFile = Path.Combine(Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath), "PelteMex.Agent.exe.config");
        public ConfigSettings()
        {            
            
        }

        /// <summary>
        /// Overwrites the value attribute of each matching appSettings entry with the given
        /// arguments, points the client endpoint at the new port, saves the file, then updates the
        /// agent file. Entries with other keys are left unchanged, and a listed key that is absent
        /// is not added. TimeOut is written with ToString, so 30 becomes "30".
        /// </summary>
        public void UpdateConfigFile(string _RemoteServicePort, string _RSKeyFile, string _RSFilePwd,int TimeOut,string ServerInstanceName,string WSSConfigDBName,string WSSContentDBName)
        {
            try
            {

              
                System.Configuration.Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigFile);
                FileStream stream = new FileStream(ConfigFile, FileMode.Open);

                XmlDocument doc = new XmlDocument();
                doc.Load(stream);
                XmlNodeList nodeAppSettings = doc.GetElementsByTagName("appSettings");
                // Throws if there is no appSettings element; nothing is written and the error is
                // passed to the caller.
                XmlNodeList nodeAppSettingsList = nodeAppSettings[0].ChildNodes;
                if (nodeAppSettingsList.Count != 0)
                {
                    foreach (XmlNode nd in nodeAppSettingsList)
                    {
                        // Matches on the first attribute of each child, which is the key when an
                        // add element is written as key then value.
                        switch (nd.Attributes[0].Value)
                        {
                            case "RemoteServicePort":
                                nd.Attributes["value"].Value = _RemoteServicePort;
                                break;
                            case "RSKeyFile":
                                nd.Attributes["value"].Value = _RSKeyFile;
                                break;
                            case "RSKeyPass":
                                nd.Attributes["value"].Value = _RSFilePwd;
                                break;
                            case "TimeOut":
                                nd.Attributes["value"].Value = TimeOut.ToString();
                                break;
                            case "ServerName":
                                nd.Attributes["value"].Value = ServerInstanceName;
                                break;
                            case "WSSConfigDB":
                                nd.Attributes["value"].Value = WSSConfigDBName;
                                break;
                            case "WSSContentDB":
                                nd.Attributes["value"].Value = WSSContentDBName;
                                break;
                        }
                    }
                }


                XmlNodeList nodeClient = doc.GetElementsByTagName("client");
                if (nodeClient.Count != 0)
                {
                    foreach (XmlNode nd in nodeClient[0].ChildNodes)
                    {
                        foreach (XmlAttribute aName in nd.Attributes)
                        {
                            if (aName.Name == "name" && aName.Value == "PelteMex.Agent.Provider")
                            {
                                nd.Attributes["address"].Value = string.Format(@"net.tcp://localhost:{0}/ProviderInterface", _RemoteServicePort);
                            }
                        }
                    }
                }
                // The read stream has to be closed before the writer recreates the same file,
                // because the open handle would block the write.
                stream.Close();

                // A null encoding makes XmlTextWriter write UTF-8, and WriteContentTo writes the
                // whole document, declaration included.
                XmlTextWriter writer = new XmlTextWriter(ConfigFile, null);
                doc.WriteContentTo(writer);
                writer.Close();

                // Runs only if the tool's file was saved; any earlier failure skips the agent
                // update and is passed to the caller.
                UpdateAgentConfigFile(_RemoteServicePort);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the BackupFolder value from appSettings, or null when the key is missing or any
        /// step fails, since every exception is caught here.
        /// </summary>
        public string ReadConfigFile()
        {
            string appSettings = null;
            try
            {

                System.Configuration.Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigFile);
                FileStream stream = new FileStream(ConfigFile, FileMode.Open);

                XmlDocument doc = new XmlDocument();
                doc.Load(stream);
                XmlNodeList nodeAppSettings = doc.GetElementsByTagName("appSettings");
                XmlNodeList nodeAppSettingsList = nodeAppSettings[0].ChildNodes;
                if (nodeAppSettingsList.Count != 0)
                {
                    foreach (XmlNode nd in nodeAppSettingsList)
                    {
                        switch (nd.Attributes[0].Value)
                        {
                            case "BackupFolder":
                                appSettings = nd.Attributes["value"].Value;
                                break;
                                   
                            
                        }
                    }
                }
                
              
                stream.Close();            
            }
            catch (Exception ex)
            {
            }
            return appSettings;  
        }

        /// <summary>
        /// Points the agent's IServiceProvider endpoint at localhost on the given port, looking
        /// only at the children of the first service element. Any failure, such as a missing agent
        /// file, is caught and ignored, so the tool's own file stays saved even when this step
        /// changes nothing.
        /// </summary>
        public void UpdateAgentConfigFile(string _RemoteServicePort)
        {
            try
            {
                FileStream streamAgentConfigFile = new FileStream(AgentConfigFile, FileMode.Open);

                XmlDocument docAgentConfigFile = new XmlDocument();
                docAgentConfigFile.Load(streamAgentConfigFile);


                XmlNodeList nodePelteMexAgent = docAgentConfigFile.GetElementsByTagName("service");
                XmlNodeList nodePelteMexAgentList = nodePelteMexAgent[0].ChildNodes;
                if (nodePelteMexAgentList.Count != 0)
                {
                    foreach (XmlNode nd in nodePelteMexAgentList)
                    {
                        switch (nd.Attributes[0].Value)
                        {
                            case "PelteMex.TFS.Management.IServiceProvider":
                                nd.Attributes["address"].Value = string.Format(@"net.tcp://localhost:{0}/ProviderInterface", _RemoteServicePort);
                                break;
                        }
                    }
                }
                streamAgentConfigFile.Close();
                XmlTextWriter writerBackupAgentProvider = new XmlTextWriter(AgentConfigFile, null);
                docAgentConfigFile.WriteContentTo(writerBackupAgentProvider);
                writerBackupAgentProvider.Close();
            }
            catch(Exception ex)
            {
               
            }
        }

        /// <summary>
        /// Returns the second attribute of the first add element in the document whose key equals
        /// the argument, for example "30" for an entry with key TimeOut and value 30. Returns null
        /// when no such element exists and throws when there is no appSettings element.
        /// </summary>
        public static string ReadSetting(string key)
        {
            string result = null;
            XmlDocument doc = loadConfigDocument();
            XmlNode node = doc.SelectSingleNode("//appSettings");
            if (node == null)
            {
                throw new InvalidOperationException("appSettings section not found in config file.");
            }

           
            try
            {
               
                XmlElement element = (XmlElement)node.SelectSingleNode(string.Format("//add[@key='{0}']", key));
                if (element != null)
                {
                    result = element.Attributes.Item(1).Value;
                }
            }
            catch
            {
                throw;
            }
            return result;
        }

        /// <summary>
        /// Loads the tool's config file again on every call. A missing file is rethrown as a
        /// general Exception wrapping the original, while other load errors pass through unchanged.
        /// </summary>
        private static XmlDocument loadConfigDocument()
        {
            XmlDocument doc = null;
            try
            {
                doc = new XmlDocument();
                doc.Load(ConfigFile);
                return doc;
            }
            catch (System.IO.FileNotFoundException e)
            {
                throw new Exception("No configuration file found.", e);
            }
        }

        /// <summary>
        /// Appends ".config" to the assembly's full location, so C:\App\X.dll gives
        /// C:\App\X.dll.config.
        /// </summary>
        private static string getConfigFilePath()
        {
            return Assembly.GetExecutingAssembly().Location + ".config";
        }

    }
}
