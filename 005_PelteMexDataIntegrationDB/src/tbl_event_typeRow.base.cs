/*
 * Holds one event type record: an int Fk_registry_entry_id, a name and an event type schema
 * string, each a plain property over a private field with no checks. ToString joins them as
 * Name=value pairs after the runtime type name, and a null string adds only its label.
 */
using System;
using System.Text;
using PelteMex.Data.IntegrationDB;

namespace PelteMex.Data.IntegrationDB
{
	#region tbl_event_typeRow_Base

	[Serializable]
	public abstract class tbl_event_typeRow_Base
	{
	#region Constructors

		public tbl_event_typeRow_Base()
		{
		}

	#endregion
	#region Properties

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
		public string Event_type_schema
		{
			get { return _event_type_schema; }
			set { _event_type_schema = value; }
		}

	#endregion

	#region ToString()

	/// <summary>
	/// The type name comes from GetType, so a derived row class shows its own name here.
	/// </summary>
	public override string ToString()
	{
		StringBuilder data = new StringBuilder(GetType().Name);
		data.Append(':');
					data.Append("  Fk_registry_entry_id=");	data.Append(Fk_registry_entry_id);
					data.Append("  Name=");	data.Append(Name);
					data.Append("  Event_type_schema=");	data.Append(Event_type_schema);
	
		return data.ToString();
	}
	#endregion


		#region Private Members

		private int _fk_registry_entry_id;
		private string _name;
		private string _event_type_schema;

		#endregion

	} // tbl_event_typeRow_Base


	#endregion
} // end namespace
