/*
 * Holds one tbl_service_interface row as three plain properties, with no null tracking or database
 * access. ToString prints the runtime type name followed by each value.
 */
namespace PelteMex.Data.IntegrationDB {
	using System;
	using System.Text;

	[Serializable]
	public abstract class tbl_service_interfaceRow_Base
	{

		private int _fk_registry_entry_id;
		private string _name;
		private string _url;


		// constructor
		public tbl_service_interfaceRow_Base()
		{
		}


		// Fk_registry_entry_id property
		public int Fk_registry_entry_id
		{
			get
			{ 
				return _fk_registry_entry_id;
			}

			set
			{ 
				_fk_registry_entry_id = value;
			}
		}

		// Name property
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

		// Url property
		public string Url
		{
			get
			{ 
				return _url;
			}

			set
			{ 
				_url = value;
			}
		}

		// method: ToString()
		// Returns a string representation of the data in this row
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder(this.GetType().Name);
			sb.Append(":");
			// An unset Fk_registry_entry_id prints as 0. A null Name or Url prints as empty text,
			// because concatenation treats null as empty.
			sb.Append("  Fk_registry_entry_id=" + Fk_registry_entry_id);
			sb.Append("  Name=" + Name);
			sb.Append("  Url=" + Url);
			return sb.ToString();
		}

	}
}
