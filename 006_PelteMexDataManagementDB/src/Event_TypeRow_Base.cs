/*
 * Holds one event-type record as four plain fields behind get/set properties with no validation,
 * so any value is stored as given, including a null string. ToString lists every field for logging
 * or debugging.
 */
namespace PelteMex.Data.ManagementDB
{
	
	[System.Serializable]
	public abstract class Event_TypeRow_Base
	{
		private int _fk_registry_entry_id;
		private string _name;
		private string _event_type_schema;
		private int _transactionID;
		
		public Event_TypeRow_Base() {
		}
		
		public int Fk_registry_entry_id {
			get {return _fk_registry_entry_id;}
			set {_fk_registry_entry_id = value;}
		}
		
		public string Name {
			get {return _name;}
			set {_name = value;}
		}
		
		public string Event_type_schema {
			get {return _event_type_schema;}
			set {_event_type_schema = value;}
		}
		
		public int TransactionID {
			get {return _transactionID;}
			set {_transactionID = value;}
		}
		
		/// <summary>
		/// Output starts with the runtime type name, so a subclass prints its own name, e.g.
		/// "Event_TypeRow:  Fk_registry_entry_id=3  Name=...".
		/// </summary>
		public override string ToString() {
			System.Text.StringBuilder sb = new System.Text.StringBuilder(GetType().Name);
			sb.Append(':');
			
			sb.Append("  Fk_registry_entry_id="); sb.Append(Fk_registry_entry_id);
			sb.Append("  Name="); sb.Append(Name);
			sb.Append("  Event_type_schema="); sb.Append(Event_type_schema);
			sb.Append("  TransactionID="); sb.Append(TransactionID);
			
			return sb.ToString();
		}
		
	}
	
}
