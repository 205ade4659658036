using System;
using System.Text;

namespace PelteMex.Data.IntegrationDB
{
	/// Object representation of the 'tbl_security_permission_cache' table.<br />
	//-----------------------------
	[Serializable]
	public abstract class tbl_security_permission_cacheRow_Base
	{
		//-----------------------------
		/// Constructor
		//-----------------------------
		public tbl_security_permission_cacheRow_Base()
		{
		}

		/// Wrapper property for the <see cref="Object_id"/> property.
		//-----------------------------
		public string Object_id
		{
			// A plain field with no null flag, so a DBNull read elsewhere cannot be told apart
			// from null.
			get { return _object_id; }
			set { _object_id = value; }
		}
		//-----------------------------
		/// Wrapper property for the <see cref="Oid_hash"/> property.
		//-----------------------------
		public int Oid_hash
		{
			// The int defaults to 0 when never set.
			get { return _oid_hash; }
			set { _oid_hash = value; }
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
		/// Wrapper property for the <see cref="Granted"/> property.
		//-----------------------------
		public bool Granted
		{
			// false here means both "not granted" and "never set".
			get { return _granted; }
			set { _granted = value; }
		}

		//-----------------------------
		public override string ToString()
		{
		    // Uses only the type name so that the output stays short.
		    StringBuilder sb = new StringBuilder(GetType().Name); // don't include namespace if we can avoid it
		    sb.Append(':');
			
			sb.Append("  Object_id=");
			sb.Append(Object_id);
			sb.Append("  Oid_hash=");
			sb.Append(Oid_hash);
			sb.Append("  Action_id=");
			sb.Append(Action_id);
			sb.Append("  Sid=");
			sb.Append(Sid);
			sb.Append("  Granted=");
			sb.Append(Granted);
		    return sb.ToString();
		}


		//-----------------------------
		// Instance variables
		//-----------------------------
		private string _object_id;
		private int _oid_hash;
		private string _action_id;
		private string _sid;
		private bool _granted;
	}
}
