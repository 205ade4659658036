/*
 * Holds one name/value attribute tied to a registration entry by its integer key, as plain get/set
 * properties with no validation, and renders the three values as one line.
 */
using System;

namespace PelteMex.Data.IntegrationDB
{
	/// <summary>
	/// This is a class that represents a row in the 'dbo.tbl_registration_extended_attributes' table.
	/// </summary>
	[Serializable]
	public abstract class tbl_registration_extended_attributesRow_Base
	{
		#region member variable list
		/// <summary>
		/// Nothing here checks this key against an entry; a new row holds 0 until it is assigned.
		/// </summary>
		private int          _fk_registration_entry_id;
		private string       _name;
		private string       _value;
		#endregion

		#region constructors
		public tbl_registration_extended_attributesRow_Base()
		{
		}
		#endregion

		#region public properties
		public int Fk_registration_entry_id
		{
			get { return _fk_registration_entry_id; }
			set { _fk_registration_entry_id = value; }
		}

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		public string Value
		{
			get { return _value; }
			set { _value = value; }
		}
		#endregion

		#region public ToString method
		public override string ToString()
		{
			// Null Name or Value strings append nothing, so a row with Name null and Value "x"
			// ends with "  Name=  Value=x".
			System.Text.StringBuilder objStrBld = new System.Text.StringBuilder(GetType().Name);
			objStrBld.Append(':');
			objStrBld.Append("  Fk_registration_entry_id=");
			objStrBld.Append(Fk_registration_entry_id);
			objStrBld.Append("  Name=");
			objStrBld.Append(Name);
			objStrBld.Append("  Value=");
			objStrBld.Append(Value);
			return objStrBld.ToString();
		}
		#endregion
	}
}
