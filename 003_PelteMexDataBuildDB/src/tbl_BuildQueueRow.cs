using System;

namespace PelteMex.Data.BuildDB
{
	/// <summary>
	/// Table row class for tbl_BuildQueueRow_Base type.
	/// </summary>
	[Serializable]
	public class tbl_BuildQueueRow : tbl_BuildQueueRow_Base
	{
		/// <summary>
		/// Constructs a new tbl_BuildQueueRow row
		/// </summary>
		public tbl_BuildQueueRow()
		{
		}
	}
}
