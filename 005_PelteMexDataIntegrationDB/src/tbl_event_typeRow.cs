using System;

namespace PelteMex.Data.IntegrationDB
{
	/// <summary>
	/// This is a class that represents a row in the 'dbo.tbl_event_type' table.
	/// </summary>
	[Serializable]
	public class tbl_event_typeRow : tbl_event_typeRow_Base
	{
		#region constructors
		/// <summary>
		/// Empty constructor; the row starts with its base class field defaults.
		/// </summary>
		public tbl_event_typeRow()
		{
		}
		#endregion
	}
}
