using System;
using System.Text;

namespace PelteMex.Data.IntegrationDB
{
	/// Object representation of the 'tbl_service_interface' table.<br />
	//-----------------------------
	[Serializable]
	public abstract class tbl_service_interfaceRow_Base
	{
		//-----------------------------
		/// Constructor
		//-----------------------------
		public tbl_service_interfaceRow_Base()
		{
		}

		/// Wrapper property for the <see cref="Fk_registry_entry_id"/> property.
		//-----------------------------
		public int Fk_registry_entry_id
		{
			// Many rows can share this id; the collection reads and deletes by it, with no
			// single-row key.
			get { return _fk_registry_entry_id; }
			set { _fk_registry_entry_id = value; }
		}
		//-----------------------------
		/// Wrapper property for the <see cref="Name"/> property.
		//-----------------------------
		public string Name
		{
			// Limited to 30 characters in the DataTable schema.
			get { return _name; }
			set { _name = value; }
		}
		//-----------------------------
		/// Wrapper property for the <see cref="Url"/> property.
		//-----------------------------
		public string Url
		{
			// Limited to 1024 characters in the DataTable schema.
			get { return _url; }
			set { _url = value; }
		}

		//-----------------------------
		public override string ToString()
		{
		    // Uses only the type name so that the output stays short.
		    StringBuilder sb = new StringBuilder(GetType().Name); // don't include namespace if we can avoid it
		    sb.Append(':');
			
			sb.Append("  Fk_registry_entry_id=");
			sb.Append(Fk_registry_entry_id);
			sb.Append("  Name=");
			sb.Append(Name);
			sb.Append("  Url=");
			sb.Append(Url);
		    return sb.ToString();
		}


		//-----------------------------
		// Instance variables
		//-----------------------------
		private int _fk_registry_entry_id;
		private string _name;
		private string _url;
	}
}
