// Stand-in for a machine's SQL Server 2005 Reporting Services web service (the report server
// behind http://<machine>/ReportServer/ReportService2005.asmx).
// Usage: ReportServer.exe <url-prefix> <data-folder>
//   e.g. mono bin/ReportServer.exe http://127.0.0.1:8081/ReportServer/ $STANDIN_ROOT/TFSAPP/reports
// Every POST under the prefix (ReportService2005.asmx, or ReportService.asmx as TFS registers it)
// is a SOAP call; requests are served one at a time, so the catalog files see one writer.
using System;
using System.Net;

namespace ReportServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: ReportServer.exe <url-prefix> <data-folder>");
                return 2;
            }
            string prefix = args[0].EndsWith("/") ? args[0] : args[0] + "/";

            SoapServer server = new SoapServer(new ReportingService2005(new Catalog(args[1])));
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("ReportServer listening on {0} (catalog {1})", prefix, System.IO.Path.GetFullPath(args[1]));

            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    server.Handle(context);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e);
                    context.Response.Abort();
                }
            }
        }
    }
}
