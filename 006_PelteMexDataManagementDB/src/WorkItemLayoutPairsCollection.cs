/*
 * Wraps WorkItemLayoutPairsCollection_Base; only code in this assembly can construct it.
 */
namespace PelteMex.Data.ManagementDB
{
	public class WorkItemLayoutPairsCollection : WorkItemLayoutPairsCollection_Base
	{
		
		internal WorkItemLayoutPairsCollection(TFSDB db) : base(db) {
		}

	}

}
