using System;

namespace PelteMex.Data.IntegrationDB
{
	/// <summary>
	/// This is a class that represents a row in the 'dbo.tbl_client_event' table.
	/// </summary>
	[Serializable]
	public class tbl_client_eventRow : tbl_client_eventRow_Base
	{
		#region constructors
		/// <summary>
		/// Empty constructor; every column starts at its default and Created_time starts flagged as
		/// null.
		/// </summary>
		public tbl_client_eventRow()
		{
		}
		#endregion
	}
}
