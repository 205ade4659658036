/*
 * Holds one registry entry row, an integer id and a type string, as plain get/set properties, and
 * renders both as one line.
 */
using System;

namespace PelteMex.Data.IntegrationDB
{
	/// <summary>
	/// This is a class that represents a row in the 'dbo.tbl_registry_entry' table.
	/// </summary>
	[Serializable]
	public abstract class tbl_registry_entryRow_Base
	{
		#region member variable list
		private int          _id;
		private string       _type;
		#endregion

		#region constructors
		public tbl_registry_entryRow_Base()
		{
		}
		#endregion

		#region public properties
		public int Id
		{
			get { return _id; }
			set { _id = value; }
		}

		public string Type
		{
			get { return _type; }
			set { _type = value; }
		}
		#endregion

		#region public ToString method
		public override string ToString()
		{
			// GetType() returns the runtime type, so a derived row prints its own class name, for
			// example "tbl_registry_entryRow:  Id=5  Type=x".
			System.Text.StringBuilder objStrBld = new System.Text.StringBuilder(GetType().Name);
			objStrBld.Append(':');
			objStrBld.Append("  Id=");
			objStrBld.Append(Id);
			objStrBld.Append("  Type=");
			objStrBld.Append(Type);
			return objStrBld.ToString();
		}
		#endregion
	}
}
