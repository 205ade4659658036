using System;
using System.IO;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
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
        /// <summary>Connections of this machine established to the port (/proc/net/tcp, the callers' side).</summary>
        private static int ConnectionsTo(int port)
        {
            int n = 0;
            foreach (string line in File.ReadAllLines("/proc/net/tcp"))
            {
                string[] f = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (f[3] == "01" && f[2].EndsWith(":" + port.ToString("X4"))) n++;
            }
            return n;
        }

        /// <summary>
        /// Mono's agent parks a thread-pool worker on every open session, so a session its caller
        /// leaves open keeps a worker until it idles out; enough of them and the agent takes no new one.
        /// </summary>
        [Fact]
        public void ACallOnANewChannelIsAnsweredWhileAnotherChannelToTheAgentIsOpenAndBusy()
        {
            ServiceProvider sp = new ServiceProvider();
            string dataTierOfB = Harness.DataTierOf("TFSB");
            PelteMex.TFS.Management.IServiceProvider busy = sp.CreateRemoteChannel("TFSB", null);
            Assert.Equal(new[] { "WSS_Config", "WSS_Content" }, busy.GetSharePointDBNames());
            bool stop = false;
            Thread caller = new Thread(delegate () { while (!Volatile.Read(ref stop)) busy.GetSharePointDBNames(); });
            caller.Start();
            try
            {
                int open = ConnectionsTo(8123);
                Task<string> answer = Task.Run(delegate { return sp.GetTFSDataTierName("TFSB"); });
                Assert.True(answer.Wait(TimeSpan.FromMinutes(1)));
                Assert.Equal(dataTierOfB, answer.Result);
                Assert.NotEqual(dataTierOfB, sp.GetTFSDataTierName("TFSAPP"));
                // ServiceProvider closed its channel: no session of its own is left on the agent
                Assert.True(ConnectionsTo(8123) <= open);
            }
            finally
            {
                Volatile.Write(ref stop, true);
                caller.Join();
                ((IClientChannel)busy).Close();
            }
        }
    }
}
