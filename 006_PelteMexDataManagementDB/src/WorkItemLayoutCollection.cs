/*
 * Subclasses WorkItemLayoutCollection_Base unchanged, adding only an internal constructor passing
 * the TFSDB through.
 */
using Microsoft.VisualBasic;
using System.Data.SqlTypes;

namespace PelteMex.Data.ManagementDB
{
	public class WorkItemLayoutCollection : WorkItemLayoutCollection_Base
	{
		internal WorkItemLayoutCollection(TFSDB db) : base(db)
		{
		}
	}
}
