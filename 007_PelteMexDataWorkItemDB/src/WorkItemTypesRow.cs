using System;

namespace PelteMex.Data.WorkItemDB
{
	#region WorkItemTypesRow Class

	/// <summary>
	/// Represents a record of the WorkItemTypes table.
	/// </summary>
	[Serializable]
	public class WorkItemTypesRow : WorkItemTypesRow_Base 
	{
		#region Constructors

		/// <summary>
		/// Empty subclass; all members come from WorkItemTypesRow_Base.
		/// </summary>
		public WorkItemTypesRow() {}

		#endregion

	}

	#endregion

}
