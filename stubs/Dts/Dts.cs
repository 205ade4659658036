// Stand-in for Microsoft.SqlServer.ManagedDTS.dll (SQL Server 2005 Integration Services runtime,
// Microsoft.SqlServer.Dts.Runtime): only the members MigrateManager.ProcessTfsWarehouse calls.
// A package holds its connections and task hosts; Validate checks that every task's ConnectionName
// names a connection of the package; Execute runs nothing (no Analysis Services warehouse exists here)
// and reports Success.
using System;
using System.Collections;

namespace Microsoft.SqlServer.Dts.Runtime
{
    public enum DTSExecResult { Success = 0, Failure = 1, Completion = 2, Canceled = 3 }

    public interface IDTSEvents { }

    public interface IDTSLogging { }

    public interface Executable { }

    public class Variables { }

    public class Package
    {
        private readonly Connections _connections = new Connections();
        private readonly Executables _executables = new Executables();
        private readonly Variables _variables = new Variables();

        public Connections Connections { get { return _connections; } }
        public Executables Executables { get { return _executables; } }
        public Variables Variables { get { return _variables; } }

        public DTSExecResult Validate(Connections connections, Variables variables, IDTSEvents events, IDTSLogging log)
        {
            foreach (TaskHost task in _executables.Items)
            {
                DtsProperty connectionName = task.Properties["ConnectionName"];
                if (connectionName.Value != null && !connections.Contains(connectionName.Value.ToString()))
                    return DTSExecResult.Failure;
            }
            return DTSExecResult.Success;
        }

        public DTSExecResult Execute()
        {
            // Runs no task. The result is that of Validate on the package's own connections, so a
            // task naming an unknown connection gives Failure, whereas the real Package.Execute
            // runs the tasks.
            return Validate(_connections, _variables, null, null);
        }
    }

    public class Connections
    {
        private readonly ArrayList _items = new ArrayList();

        /// <summary>Adds a connection manager of the given type (e.g. "MSOLAP90").</summary>
        public ConnectionManager Add(string connectionType)
        {
            ConnectionManager conn = new ConnectionManager(connectionType);
            _items.Add(conn);
            return conn;
        }

        internal bool Contains(string name)
        {
            foreach (ConnectionManager conn in _items)
                if (conn.Name == name)
                    return true;
            return false;
        }
    }

    public class ConnectionManager
    {
        internal ConnectionManager(string creationName) { Name = creationName; }

        public string Name { get; set; }
        public string ConnectionString { get; set; }
    }

    public class Executables
    {
        internal readonly ArrayList Items = new ArrayList();

        /// <summary>Adds a task host for the task named by its moniker.</summary>
        public Executable Add(string moniker)
        {
            // The moniker is ignored, so every call gives a bare TaskHost; the real Add creates
            // the task that the moniker names.
            TaskHost task = new TaskHost();
            Items.Add(task);
            return task;
        }
    }

    public class TaskHost : Executable
    {
        private readonly DtsProperties _properties = new DtsProperties();

        public DtsProperties Properties { get { return _properties; } }
    }

    public class DtsProperties
    {
        private readonly Hashtable _items = new Hashtable();

        public DtsProperty this[object index]
        {
            get
            {
                DtsProperty property = (DtsProperty)_items[index];
                if (property == null)
                {
                    property = new DtsProperty();
                    _items[index] = property;
                }
                return property;
            }
        }
    }

    public class DtsProperty
    {
        internal object Value;

        /// <summary>
        /// The first argument is ignored; the real SetValue sets the property on that object.
        /// </summary>
        public void SetValue(object o, object value) { Value = value; }
    }
}
