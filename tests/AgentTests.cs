using System.IO;
using System.ServiceModel;
using PelteMex.TFS.Management;
using Xunit;

namespace TFSDataManager.Tests
{
    /// <summary>
    /// The agent of machine TFSB, started by mono-service from its own deployment (.ci/machines.sh),
    /// serves ServiceProvider's remote calls from machine TFSAPP.
    /// </summary>
    public class AgentTests
    {
        [Fact]
        public void ServiceProviderReachesTheAgentOfMachineBAndGetsItsSettings()
        {
            ServiceProvider sp = new ServiceProvider();
            string dataTierOfB = File.ReadAllText(Path.Combine(Harness.StandInRoot, "TFSB", "datatier")).Trim();

            Assert.Equal(dataTierOfB, sp.GetTFSDataTierName("TFSB"));
            Assert.NotEqual(dataTierOfB, sp.GetTFSDataTierName("TFSAPP"));

            PelteMex.TFS.Management.IServiceProvider agent = sp.CreateRemoteChannel("TFSB", null);
            Assert.Equal(new[] { "WSS_Config", "WSS_Content" }, agent.GetSharePointDBNames());
            ((IClientChannel)agent).Close();
        }
    }
}
