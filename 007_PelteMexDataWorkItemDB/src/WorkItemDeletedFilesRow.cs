namespace PelteMex.Data.WorkItemDB
{
	using System;

	/// <summary>
	/// There are no comments for PelteMex.Data.WorkItemDB.WorkItemDeletedFilesRow in the schema.
	/// </summary>
	[Serializable]
	public class WorkItemDeletedFilesRow : WorkItemDeletedFilesRow_Base
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public WorkItemDeletedFilesRow() : base()
		{
		}

	}

}
