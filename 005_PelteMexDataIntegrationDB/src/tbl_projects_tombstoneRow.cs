using System;

namespace PelteMex.Data.IntegrationDB
{
	/// <summary>
	/// This is a class that represents a row in the 'dbo.tbl_projects_tombstone' table.
	/// </summary>
	[Serializable]
	public class tbl_projects_tombstoneRow : tbl_projects_tombstoneRow_Base
	{
		#region constructors
		/// <summary>
		/// Empty constructor; Deleted_time starts at DateTime.MinValue and the other columns at
		/// their defaults.
		/// </summary>
		public tbl_projects_tombstoneRow()
		{
		}
		#endregion
	}
}
