/*
 * Concrete, serializable row type whose fields come from WorkItemFilesRow_Base.
 */
using System;

namespace PelteMex.Data.WorkItemDB
{
	[Serializable]
	public class WorkItemFilesRow: WorkItemFilesRow_Base
	{
		public WorkItemFilesRow()
		{
		}
	}
}
