using System;
using System.IO;
using System.Reflection;

namespace TFSDataManager.Tests
{
    /// <summary>
    /// Where the test run finds the build folder and the stand-ins' state (set by .ci/run).
    /// </summary>
    public static class Harness
    {
        /// <summary>The folder every assembly and config file of the build lands in.</summary>
        public static string BinFolder
        {
            get { return Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath); }
        }

        /// <summary>The folder of the emulated machines' state (one subfolder per machine).</summary>
        public static string StandInRoot
        {
            get { return Environment.GetEnvironmentVariable("STANDIN_ROOT"); }
        }

        /// <summary>The SQL stand-in of this machine, as the ServerName setting names it.</summary>
        public static string DataTier
        {
            get { return Environment.GetEnvironmentVariable("TFS_DATATIER") ?? "localhost"; }
        }
    }
}
