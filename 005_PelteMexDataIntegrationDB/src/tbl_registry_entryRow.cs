using System;

namespace PelteMex.Data.IntegrationDB
{
	/// <summary>
	/// This is a class that represents a row in the 'dbo.tbl_registry_entry' table.
	/// </summary>
	[Serializable]
	public class tbl_registry_entryRow : tbl_registry_entryRow_Base
	{
		#region constructors
		/// <summary>
		/// Empty constructor; Id starts at 0 and Type starts as null.
		/// </summary>
		public tbl_registry_entryRow()
		{
		}
		#endregion
	}
}
