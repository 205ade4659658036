/*
 * Carries one permission entry as eight fields behind plain get/set properties. There are no
 * checks, and the only defaults are the language's zero, false and null. ToString prints every
 * field in declaration order.
 */
namespace PelteMex.Data.ManagementDB
{
	
	[System.Serializable]
	public abstract class PermissionsRow_Base
	{
		private int _aceid;
		private int _oid;
		private string _action_id;
		private string _sid;
		/// <summary>
		/// Deny and Deleted start as false, so a newly built row reads as not denied and not
		/// deleted until set.
		/// </summary>
		private bool _deny;
		private int _sequence_id;
		private bool _deleted;
		private int _transactionId;
		
		public PermissionsRow_Base() {
		}
		
		public int Aceid {
			get {return _aceid;}
			set {_aceid = value;}
		}
		
		public int Oid {
			get {return _oid;}
			set {_oid = value;}
		}
		
		public string Action_id {
			get {return _action_id;}
			set {_action_id = value;}
		}
		
		public string Sid {
			get {return _sid;}
			set {_sid = value;}
		}
		
		public bool Deny {
			get {return _deny;}
			set {_deny = value;}
		}
		
		public int Sequence_id {
			get {return _sequence_id;}
			set {_sequence_id = value;}
		}
		
		public bool Deleted {
			get {return _deleted;}
			set {_deleted = value;}
		}
		
		public int TransactionId {
			get {return _transactionId;}
			set {_transactionId = value;}
		}
		
		/// <summary>
		/// Begins with the runtime type name, so subclasses print their own name. A null string
		/// such as Sid appends nothing after its label.
		/// </summary>
		public override string ToString() {
			System.Text.StringBuilder sb = new System.Text.StringBuilder(GetType().Name);
			sb.Append(':');
			
			sb.Append("  Aceid="); sb.Append(Aceid);
			sb.Append("  Oid="); sb.Append(Oid);
			sb.Append("  Action_id="); sb.Append(Action_id);
			sb.Append("  Sid="); sb.Append(Sid);
			sb.Append("  Deny="); sb.Append(Deny);
			sb.Append("  Sequence_id="); sb.Append(Sequence_id);
			sb.Append("  Deleted="); sb.Append(Deleted);
			sb.Append("  TransactionId="); sb.Append(TransactionId);
			
			return sb.ToString();
		}
		
	}
	
}
