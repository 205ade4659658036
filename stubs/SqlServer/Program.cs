// Stand-in for SQL Server (TFS data tier): the program.
// Usage: mono SqlServer.exe <listen-address> <port> <data-folder>
using System;
using System.IO;
using System.Net;

namespace SqlServerStandIn
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length != 3)
            {
                Console.Error.WriteLine("usage: SqlServer.exe <listen-address> <port> <data-folder>");
                return 2;
            }
            IPAddress address = args[0] == "localhost" ? IPAddress.Loopback : IPAddress.Parse(args[0]);
            Catalog catalog = new Catalog(args[2], AppDomain.CurrentDomain.BaseDirectory);
            new TdsServer(address, int.Parse(args[1]), catalog).Run();
            return 0;
        }
    }
}
