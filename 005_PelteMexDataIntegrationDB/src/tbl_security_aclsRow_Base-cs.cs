/*
 * Holds one row of the tbl_security_acls table as seven plain get/set values with no validation:
 * an abstract base carries the fields, properties and ToString, and an empty concrete subclass is
 * the type that can be instantiated. ToString prints the runtime type name, a colon, then each
 * column as two spaces, name, "=" and value.
 */
using System;
using System.Text;

namespace PelteMex.Data.IntegrationDB {

	/// <summary>
	/// The base class that represents a singular row in the "tbl_security_acls" table.
	/// </summary>
	[Serializable()]
	public abstract class tbl_security_aclsRow_Base {

		// -----------------------------------------------------------------------
		// Fields
		// -----------------------------------------------------------------------
    private int _aceid;
    private int _oid;
    /// <summary>
    /// Both string fields stay null until assigned; the int and bool fields default to 0 and false.
    /// </summary>
    private string _action_id;
    private string _sid;
    private bool _deny;
    private int _sequence_id;
    private bool _deleted;

		// -----------------------------------------------------------------------
		// Constructors
		// -----------------------------------------------------------------------
    public tbl_security_aclsRow_Base() { }

    // -----------------------------------------------------------------------
    // Public properties
    // -----------------------------------------------------------------------
    public int Aceid {
      get { return _aceid; }
      set { _aceid = value; }
    }
    public int Oid {
      get { return _oid; }
      set { _oid = value; }
    }
    public string Action_id {
      get { return _action_id; }
      set { _action_id = value; }
    }
    public string Sid {
      get { return _sid; }
      set { _sid = value; }
    }
    public bool Deny {
      get { return _deny; }
      set { _deny = value; }
    }
    public int Sequence_id {
      get { return _sequence_id; }
      set { _sequence_id = value; }
    }
    public bool Deleted {
      get { return _deleted; }
      set { _deleted = value; }
    }

    // -----------------------------------------------------------------------
    // Methods
    // -----------------------------------------------------------------------
		/// <summary>
		/// Returns a string representation of this object.
		/// </summary>
		/// <returns>String representation of this object.</returns>
		public override string ToString() {
      // GetType().Name gives the runtime type, so a subclass instance prints
      // "tbl_security_aclsRow:" and not the base name; for example Aceid 5, Deny true gives
      // "tbl_security_aclsRow:  Aceid=5 ... Deny=True ...", and a null Sid appends nothing after
      // "Sid=".
      StringBuilder sb = new StringBuilder(this.GetType().Name);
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
	}
	
	/// <summary>
	/// SerializableAttribute is not inherited, so the subclass needs its own attribute to be
	/// serializable.
	/// </summary>
	[Serializable()]
	public class tbl_security_aclsRow : tbl_security_aclsRow_Base {
    public tbl_security_aclsRow() { }
	}
}
