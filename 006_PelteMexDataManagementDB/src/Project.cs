/*
 * Defines serializable row objects for project security and node records, plus a collection class
 * built on a TFSDB. The row objects hold plain properties, and each column that may be DBNull has
 * a matching Is…Null flag. That flag starts true, the value setter clears it, and the value getter
 * throws while it is set. ToString prints each row with <NULL> for flagged columns.
 */
using System;
using System.Data.SqlClient;
using System.Text;

namespace PelteMex.Data.ManagementDB
{
    [Serializable]
    public abstract class Projects_SecurityRow_Base
    {
        private int _pid;
        private string _uri;
        private int _uri_hash;
        private int _transactionID;
        /// <summary>
        /// Starts true, so Uri_hash reads as DBNull until it is assigned.
        /// </summary>
        private bool _uri_hashNull = true;

        public Projects_SecurityRow_Base()
        {
        }

        public int Pid
        {
            get
            {
                return _pid;
            }

            set
            {
                _pid = value;
            }
        }

        public string Uri
        {
            get
            {
                return _uri;
            }

            set
            {
                _uri = value;
            }
        }

        public int Uri_hash
        {
            get
            {
                // Reading while flagged as null throws instead of returning the stored default of
                // 0.
                if (IsUri_hashNull) { throw new InvalidOperationException("Cannot get value because it is DBNull."); }
                return _uri_hash;
            }

            set
            {
                // Assigning any value, including 0, clears the null flag.
                _uri_hashNull = false;
                _uri_hash = value;
            }
        }

        public bool IsUri_hashNull
        {
            get
            {
                return _uri_hashNull;
            }

            // Setting this back to true does not reset the stored hash; the getter simply refuses
            // to return it.
            set
            {
                _uri_hashNull = value;
            }
        }

        public int TransactionID
        {
            get
            {
                return _transactionID;
            }

            set
            {
                _transactionID = value;
            }
        }

        public override String ToString()
        {
            StringBuilder sb = new StringBuilder(this.GetType().Name);
            sb.Append(':');
            sb.Append("  Pid=");
            sb.Append(Pid);
            sb.Append("  Uri=");
            sb.Append(Uri);
            sb.Append("  Uri_hash=");
            // The flag is checked before the getter is called, so printing a null hash never
            // throws.
            sb.Append(IsUri_hashNull ? "<NULL>" : Uri_hash.ToString());
            sb.Append("  TransactionID=");
            sb.Append(TransactionID);
            return sb.ToString();
        }
    }

    public class ProjectsCollection : ProjectsCollection_Base
    {
        /// <summary>
        /// Internal constructor, so a ProjectsCollection can only be created within this assembly,
        /// from a TFSDB passed to its base.
        /// </summary>
        internal ProjectsCollection(TFSDB db) : base(db) { }
    }

    [Serializable]
    public abstract class NodesRow_Base
    {
        private Guid _id;
        private string _name;
        private Guid _parent_id;
        private Guid _project_context;
        private string _structure_type;
        private int _order_number;
        private int _sequence_id;
        private int _transactionID;
        /// <summary>
        /// Both flags start true, so Parent_id and Sequence_id read as DBNull until assigned.
        /// </summary>
        private bool _parent_idNull = true;
        private bool _sequence_idNull = true;

        public NodesRow_Base()
        {
        }

        /// <summary>
        /// Id, Project_context and Parent_id default to Guid.Empty when never assigned.
        /// </summary>
        public Guid Id
        {
            get
            {
                return _id;
            }

            set
            {
                _id = value;
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }

            set
            {
                _name = value;
            }
        }

        public Guid Parent_id
        {
            get
            {
                // Throws instead of returning Guid.Empty while flagged as null, so a missing
                // parent stays distinct from an empty one.
                if (IsParent_idNull) { throw new InvalidOperationException("Cannot get value because it is DBNull."); }
                return _parent_id;
            }

            set
            {
                // Assigning any Guid, including Guid.Empty, marks the parent as present.
                _parent_idNull = false;
                _parent_id = value;
            }
        }

        public bool IsParent_idNull
        {
            get
            {
                return _parent_idNull;
            }

            set
            {
                _parent_idNull = value;
            }
        }

        public Guid Project_context
        {
            get
            {
                return _project_context;
            }

            set
            {
                _project_context = value;
            }
        }

        public string Structure_type
        {
            get
            {
                return _structure_type;
            }

            set
            {
                _structure_type = value;
            }
        }

        public int Order_number
        {
            get
            {
                return _order_number;
            }

            set
            {
                _order_number = value;
            }
        }

        public int Sequence_id
        {
            get
            {
                // Throws while flagged as null instead of returning 0.
                if (IsSequence_idNull) { throw new InvalidOperationException("Cannot get value because it is DBNull."); }
                return _sequence_id;
            }

            set
            {
                _sequence_idNull = false;
                _sequence_id = value;
            }
        }

        public bool IsSequence_idNull
        {
            get
            {
                return _sequence_idNull;
            }

            set
            {
                // Setting this back to true leaves the stored sequence value in place but hidden
                // from the getter.
                _sequence_idNull = value;
            }
        }

        public int TransactionID
        {
            get
            {
                return _transactionID;
            }

            set
            {
                _transactionID = value;
            }
        }

        public override String ToString()
        {
            StringBuilder sb = new StringBuilder(this.GetType().Name);
            sb.Append(':');
            sb.Append("  Id=");
            sb.Append(Id);
            sb.Append("  Name=");
            sb.Append(Name);
            sb.Append("  Parent_id=");
            // Each nullable column is checked against its flag before the getter is called, so
            // ToString works on rows with unset values.
            sb.Append(IsParent_idNull ? "<NULL>" : Parent_id.ToString());
            sb.Append("  Project_context=");
            sb.Append(Project_context);
            sb.Append("  Structure_type=");
            sb.Append(Structure_type);
            sb.Append("  Order_number=");
            sb.Append(Order_number);
            sb.Append("  Sequence_id=");
            sb.Append(IsSequence_idNull ? "<NULL>" : Sequence_id.ToString());
            sb.Append("  TransactionID=");
            sb.Append(TransactionID);
            return sb.ToString();
        }
    }

    [Serializable]
    public class NodesRow : NodesRow_Base
    {
        public NodesRow() { }
    }
}
