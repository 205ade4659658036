/*
 * Holds one Databases row as plain settable properties with no validation, so collection code can
 * fill it from query results and callers can read or log it. The class is abstract and
 * serializable, and DatabasesRow is the concrete type that gets instantiated. ToString renders
 * every property as Name=value pairs for diagnostics.
 */
using System.Data.SqlClient;
using System.Text;

namespace PelteMex.Data.ManagementDB
{
    [System.Serializable]
    public abstract class DatabasesRow_Base
    {
        private int _fk_registry_entry_id;
private string _name;
private string _dbname;
private string _servername;
private string _connection;
private bool _excludebackup;
private int _tranasactionID;

        public DatabasesRow_Base()
        {
        }

        public int Fk_registry_entry_id
        {
            get { return _fk_registry_entry_id; }
            set { _fk_registry_entry_id = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Dbname
        {
            get { return _dbname; }
            set { _dbname = value; }
        }

        public string Servername
        {
            get { return _servername; }
            set { _servername = value; }
        }

        public string Connection
        {
            get { return _connection; }
            set { _connection = value; }
        }

        public bool Excludebackup
        {
            get { return _excludebackup; }
            set { _excludebackup = value; }
        }

        public int TranasactionID
        {
            get { return _tranasactionID; }
            set { _tranasactionID = value; }
        }

        public override string ToString()
        {
            // The prefix is the runtime type name, so a DatabasesRow prints as "DatabasesRow:" and
            // then each pair with two leading spaces. A null string property appends nothing and
            // leaves an empty value such as "Name=". Excludebackup prints as True or False.
            StringBuilder results = new StringBuilder(GetType().Name);
            results.Append(':');

            results.Append("  Fk_registry_entry_id=");
            results.Append(this.Fk_registry_entry_id);
            results.Append("  Name=");
            results.Append(this.Name);
            results.Append("  Dbname=");
            results.Append(this.Dbname);
            results.Append("  Servername=");
            results.Append(this.Servername);
            results.Append("  Connection=");
            results.Append(this.Connection);
            results.Append("  Excludebackup=");
            results.Append(this.Excludebackup);
            results.Append("  TranasactionID=");
            results.Append(this.TranasactionID);
            return results.ToString();
        }
    }
}
