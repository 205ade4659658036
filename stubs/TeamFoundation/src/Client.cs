// Stand-in for Microsoft.TeamFoundation.Client (TFS 2008): TeamFoundationServer, TeamFoundationServerFactory,
// ICredentialsProvider/UICredentialsProvider. A server "http://NAME:8080" or "NAME" is machine NAME of
// $STANDIN_ROOT; its services work on that machine's data tier ($STANDIN_ROOT/NAME/datatier) through SqlClient.
using System;
using System.Collections.Generic;
using System.Net;

namespace Microsoft.TeamFoundation.Client
{
    /// <summary>Supplies credentials to a TeamFoundationServer.</summary>
    public interface ICredentialsProvider
    {
        ICredentials GetCredentials(Uri uri, ICredentials failedCredentials);
        void NotifyCredentialsAuthenticated(Uri uri);
    }

    /// <summary>The interactive credentials dialog; here it never asks and supplies no credentials.</summary>
    public class UICredentialsProvider : ICredentialsProvider
    {
        public UICredentialsProvider() { }
        public ICredentials GetCredentials(Uri uri, ICredentials failedCredentials) { return null; }
        public void NotifyCredentialsAuthenticated(Uri uri) { }
    }

    /// <summary>A TFS 2008 application tier, i.e. one emulated machine's data tier.</summary>
    public class TeamFoundationServer
    {
        private readonly string _name;
        private readonly Uri _uri;
        private readonly NetworkCredential _credentials;
        private readonly ICredentialsProvider _provider;
        private readonly Dictionary<Type, object> _services = new Dictionary<Type, object>();

        public TeamFoundationServer(string name) : this(name, (ICredentials)null) { }

        public TeamFoundationServer(string url, ICredentials creds)
        {
            _name = StandIn.MachineName(url);
            _uri = new Uri("http://" + _name + ":8080/");
            NetworkCredential nc = creds as NetworkCredential;
            if (nc == null && creds != null)
                nc = creds.GetCredential(_uri, "Negotiate");
            _credentials = nc ?? new NetworkCredential();
        }

        public TeamFoundationServer(string url, ICredentialsProvider provider)
            : this(url, provider == null ? null : provider.GetCredentials(null, null))
        {
            _provider = provider;
        }

        /// <summary>Name of the machine (upper case).</summary>
        public string Name { get { return _name; } }

        public Uri Uri { get { return _uri; } }

        public ICredentials Credentials { get { return _credentials; } }

        /// <summary>The data tier (SqlClient data source) of this server's machine.</summary>
        internal string DataTier { get { return StandIn.DataTier(_name); } }

        /// <summary>Throws when the server does not exist or its data tier refuses the connection.</summary>
        public void EnsureAuthenticated()
        {
            string dataTier = DataTier; // TF31002 when the machine does not exist
            try
            {
                using (System.Data.SqlClient.SqlConnection c = StandIn.Open(this, "TfsIntegration")) { }
            }
            catch (Exception ex)
            {
                throw new TeamFoundationServerUnauthorizedException(
                    "TF30063: You are not authorized to access " + _name + " (data tier " + dataTier + "). " + ex.Message, ex);
            }
            if (_provider != null)
                _provider.NotifyCredentialsAuthenticated(_uri);
        }

        public object GetService(Type serviceType)
        {
            lock (_services)
            {
                object s;
                if (_services.TryGetValue(serviceType, out s))
                    return s;
                if (serviceType == typeof(Microsoft.TeamFoundation.WorkItemTracking.Client.WorkItemStore))
                    s = new Microsoft.TeamFoundation.WorkItemTracking.Client.WorkItemStore(this);
                else if (serviceType == typeof(Microsoft.TeamFoundation.VersionControl.Client.VersionControlServer))
                    s = new Microsoft.TeamFoundation.VersionControl.Client.VersionControlServer(this);
                else if (serviceType == typeof(Microsoft.TeamFoundation.Build.Client.IBuildServer))
                    s = new Microsoft.TeamFoundation.Build.Client.BuildServer(this);
                else if (serviceType == typeof(Microsoft.TeamFoundation.Server.ICommonStructureService))
                    s = new Microsoft.TeamFoundation.Server.CommonStructureService(this);
                else
                    return null;
                _services[serviceType] = s;
                return s;
            }
        }

        public override string ToString() { return _uri.ToString(); }
    }

    /// <summary>Thrown by EnsureAuthenticated when the server cannot be reached or refuses.</summary>
    public class TeamFoundationServerUnauthorizedException : Exception
    {
        public TeamFoundationServerUnauthorizedException(string message, Exception inner) : base(message, inner) { }
    }

    /// <summary>Cache of TeamFoundationServer instances by name.</summary>
    public static class TeamFoundationServerFactory
    {
        private static readonly Dictionary<string, TeamFoundationServer> _servers =
            new Dictionary<string, TeamFoundationServer>(StringComparer.OrdinalIgnoreCase);

        public static TeamFoundationServer GetServer(string name)
        {
            string key = StandIn.MachineName(name);
            lock (_servers)
            {
                TeamFoundationServer s;
                if (!_servers.TryGetValue(key, out s))
                {
                    s = new TeamFoundationServer(name);
                    _servers[key] = s;
                }
                return s;
            }
        }
    }
}
