namespace PelteMex.Data.WorkItemDB
{
	using System;

	/// <summary>
	/// An object representation of the 'WorkItemLongTextsRow' table.
	/// </summary>
	[Serializable]
	public class WorkItemLongTextsRow : WorkItemLongTextsRow_Base
	{
	}
}
