using System;
using System.Text;

namespace PelteMex.Data.IntegrationDB
{
	/// Object representation of the 'tbl_link' table.<br />
	//-----------------------------
	[Serializable]
	public abstract class tbl_linkRow_Base
	{
		//-----------------------------
		/// Constructor
		//-----------------------------
		public tbl_linkRow_Base()
		{
		}

		/// Wrapper property for the <see cref="Fk_registry_entry_id"/> property.
		//-----------------------------
		public int Fk_registry_entry_id
		{
			// Many link rows can share one registry entry id.
			get { return _fk_registry_entry_id; }
			set { _fk_registry_entry_id = value; }
		}
		//-----------------------------
		/// Wrapper property for the <see cref="Context1"/> property.
		//-----------------------------
		public string Context1
		{
			// Null strings append nothing in ToString, so null and empty print the same.
			get { return _context1; }
			set { _context1 = value; }
		}
		//-----------------------------
		/// Wrapper property for the <see cref="Context2"/> property.
		//-----------------------------
		public string Context2
		{
			get { return _context2; }
			set { _context2 = value; }
		}

		//-----------------------------
		public override string ToString()
		{
		    // Uses only the type name so that the output stays short.
		    StringBuilder sb = new StringBuilder(GetType().Name); // don't include namespace if we can avoid it
		    sb.Append(':');
			
			sb.Append("  Fk_registry_entry_id=");
			sb.Append(Fk_registry_entry_id);
			sb.Append("  Context1=");
			sb.Append(Context1);
			sb.Append("  Context2=");
			sb.Append(Context2);
		    return sb.ToString();
		}


		//-----------------------------
		// Instance variables
		//-----------------------------
		private int _fk_registry_entry_id;
		private string _context1;
		private string _context2;
	}
}
