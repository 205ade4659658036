using System;

namespace PelteMex.Data.WorkItemDB
{
	#region WorkItemsWereRow Class

	/// <summary>
	/// Represents a record of the WorkItemsWere table.
	/// </summary>
	[Serializable]
	public class WorkItemsWereRow : WorkItemsWereRow_Base 
	{
		#region Constructors

		/// <summary>
		/// Empty subclass; all members come from WorkItemsWereRow_Base.
		/// </summary>
		public WorkItemsWereRow() {}

		#endregion

	}

	#endregion

}
