using System;
using System.Text;

namespace PelteMex.Data.IntegrationDB
{
	/// Object representation of the 'tbl_security_acls' table.<br />
	//-----------------------------
	[Serializable]
	public abstract class tbl_security_aclsRow_Base
	{
		//-----------------------------
		/// Constructor
		//-----------------------------
		public tbl_security_aclsRow_Base()
		{
		}

		/// Wrapper property for the <see cref="Aceid"/> property.
		//-----------------------------
		public int Aceid
		{
			// Holds the database key, which is filled in by Insert from @@IDENTITY.
			get { return _aceid; }
			set { _aceid = value; }
		}
		//-----------------------------
		/// Wrapper property for the <see cref="Oid"/> property.
		//-----------------------------
		public int Oid
		{
			get { return _oid; }
			set { _oid = value; }
		}
		//-----------------------------
		/// Wrapper property for the <see cref="Action_id"/> property.
		//-----------------------------
		public string Action_id
		{
			get { return _action_id; }
			set { _action_id = value; }
		}
		//-----------------------------
		/// Wrapper property for the <see cref="Sid"/> property.
		//-----------------------------
		public string Sid
		{
			get { return _sid; }
			set { _sid = value; }
		}
		//-----------------------------
		/// Wrapper property for the <see cref="Deny"/> property.
		//-----------------------------
		public bool Deny
		{
			// true means a deny entry, and false an allow entry.
			get { return _deny; }
			set { _deny = value; }
		}
		//-----------------------------
		/// Wrapper property for the <see cref="Sequence_id"/> property.
		//-----------------------------
		public int Sequence_id
		{
			get { return _sequence_id; }
			set { _sequence_id = value; }
		}
		//-----------------------------
		/// Wrapper property for the <see cref="Deleted"/> property.
		//-----------------------------
		public bool Deleted
		{
			// A soft-delete flag; the migration SQL picks up only rows where it is 0.
			get { return _deleted; }
			set { _deleted = value; }
		}

		//-----------------------------
		public override string ToString()
		{
		    // Uses only the type name so that the output stays short.
		    StringBuilder sb = new StringBuilder(GetType().Name); // don't include namespace if we can avoid it
		    sb.Append(':');
			
			sb.Append("  Aceid=");
			sb.Append(Aceid);
			sb.Append("  Oid=");
			sb.Append(Oid);
			sb.Append("  Action_id=");
			sb.Append(Action_id);
			sb.Append("  Sid=");
			sb.Append(Sid);
			sb.Append("  Deny=");
			sb.Append(Deny);
			sb.Append("  Sequence_id=");
			sb.Append(Sequence_id);
			sb.Append("  Deleted=");
			sb.Append(Deleted);
		    return sb.ToString();
		}


		//-----------------------------
		// Instance variables
		//-----------------------------
		private int _aceid;
		private int _oid;
		private string _action_id;
		private string _sid;
		private bool _deny;
		private int _sequence_id;
		private bool _deleted;
	}
}
