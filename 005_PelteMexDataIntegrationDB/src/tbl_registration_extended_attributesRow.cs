using System;

namespace PelteMex.Data.IntegrationDB
{
	/// <summary>
	/// This is a class that represents a row in the 'dbo.tbl_registration_extended_attributes' table.
	/// </summary>
	[Serializable]
	public class tbl_registration_extended_attributesRow : tbl_registration_extended_attributesRow_Base
	{
		#region constructors
		/// <summary>
		/// Empty constructor; the row starts with 0 and null strings as its defaults.
		/// </summary>
		public tbl_registration_extended_attributesRow()
		{
		}
		#endregion
	}
}
