/*
 * Concrete work item layout properties row; everything comes from
 * WorkItemLayoutPropertiesRow_Base.
 */
using System;

namespace PelteMex.Data.ManagementDB
{
	[Serializable]
	public class WorkItemLayoutPropertiesRow : WorkItemLayoutPropertiesRow_Base
	{
    public WorkItemLayoutPropertiesRow() : base()
    {
    }
	}
}
