/*
 * Checks that ConfigSettings writes the program's and the agent's config files in
 * Harness.BinFolder and reads them back through ReadSetting and ReadConfigFile. The update test
 * records the current bytes of both files, makes one UpdateConfigFile call, asserts each setting
 * and both endpoint addresses, then writes the recorded bytes back. The read test expects the
 * shipped values, so it depends on that restore and on the collection running apart from other
 * tests.
 */
using System;
using System.IO;
using System.Xml;
using TFSDataManager.Business;
using Xunit;

namespace TFSDataManager.Tests
{
    /// <summary>
    /// The settings screen's jobs on TFSDataManager.exe.config and PelteMex.Agent.exe.config beside
    /// the 009 dll. The files are the test process's own settings, so these tests run alone and
    /// put the files' bytes back.
    /// </summary>
    [CollectionDefinition("Config files", DisableParallelization = true)]
    public class ConfigFilesCollection { }

    /// <summary>
    /// Membership in the "Config files" collection keeps xUnit from running these tests alongside
    /// any other test class while the files are being rewritten.
    /// </summary>
    [Collection("Config files")]
    public class ConfigSettingsTests
    {
        private static string ConfigFile
        {
            get { return Path.Combine(Harness.BinFolder, "TFSDataManager.exe.config"); }
        }

        private static string AgentConfigFile
        {
            get { return Path.Combine(Harness.BinFolder, "PelteMex.Agent.exe.config"); }
        }

        /// <summary>
        /// Returns the Value of the first node the XPath selects; if nothing matches,
        /// SelectSingleNode gives null and the test fails with an exception.
        /// </summary>
        private static string Attribute(string file, string xpath)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            return doc.SelectSingleNode(xpath).Value;
        }

        [Fact]
        public void UpdateConfigFileRewritesTheSettingsAndBothEndpoints()
        {
            byte[] savedConfig = File.ReadAllBytes(ConfigFile);
            byte[] savedAgentConfig = File.ReadAllBytes(AgentConfigFile);
            string backupFolder = ConfigSettings.ReadSetting("BackupFolder");
            // Eight hex digits of a new GUID make every written value new, so a stale file cannot
            // pass the asserts.
            string u = Guid.NewGuid().ToString("N").Substring(0, 8);
            try
            {
                // The timeout is passed as the int 1234 and read back as the string "1234".
                new ConfigSettings().UpdateConfigFile("8125", "rskey_" + u + ".snk", "pw" + u, 1234, "127.0.0.1,1433", "WSS_Config_" + u, "WSS_Content_" + u);

                Assert.Equal("8125", ConfigSettings.ReadSetting("RemoteServicePort"));
                Assert.Equal("rskey_" + u + ".snk", ConfigSettings.ReadSetting("RSKeyFile"));
                Assert.Equal("pw" + u, ConfigSettings.ReadSetting("RSKeyPass"));
                Assert.Equal("1234", ConfigSettings.ReadSetting("TimeOut"));
                Assert.Equal("WSS_Config_" + u, ConfigSettings.ReadSetting("WSSConfigDB"));
                Assert.Equal("WSS_Content_" + u, ConfigSettings.ReadSetting("WSSContentDB"));
                Assert.Equal(backupFolder, new ConfigSettings().ReadConfigFile());
                // The program takes its data tier from the new ServerName.
                Assert.Equal("127.0.0.1,1433", new Global().GetDataTierName("TFSAPP"));
                Assert.Equal("net.tcp://localhost:8125/ProviderInterface",
                    Attribute(ConfigFile, "//client/endpoint[@name='PelteMex.Agent.Provider']/@address"));
                Assert.Equal("net.tcp://localhost:8125/ProviderInterface",
                    Attribute(AgentConfigFile, "//services/service/endpoint/@address"));
            }
            finally
            {
                // Runs even when an assertion fails, so the later tests see the original files.
                File.WriteAllBytes(ConfigFile, savedConfig);
                File.WriteAllBytes(AgentConfigFile, savedAgentConfig);
            }
        }

        [Fact]
        public void ReadConfigFileGivesTheBackupFolderAndReadSettingAKeyOrNull()
        {
            Assert.Equal("/TFSAPP/Backup", new ConfigSettings().ReadConfigFile());
            Assert.Equal("/TFSAPP/Backup", ConfigSettings.ReadSetting("BackupFolder"));
            Assert.Equal("600", ConfigSettings.ReadSetting("TimeOut"));
            // A missing key gives null rather than an exception.
            Assert.Null(ConfigSettings.ReadSetting("NoSuchKey"));
        }
    }
}
