#pragma warning disable 1591

namespace PelteMex.Data.IntegrationDB
{
	using System;
	
	/// <summary>
	///		A row of the tbl_notification table.
	/// </summary>
	[Serializable]
	public class tbl_notificationRow : tbl_notificationRow_Base
	{
		/// <summary>
		/// Adds nothing to the base row; used as the concrete row type.
		/// </summary>
		public tbl_notificationRow() : base()
		{
		}
	}
}
