/*
 * Concrete collection over WorkItemsLatestCollection_Base, creatable only inside this assembly.
 */
namespace PelteMex.Data.WorkItemDB
{
	public class WorkItemsLatestCollection: WorkItemsLatestCollection_Base
	{
		internal WorkItemsLatestCollection( TfsWorkItemTracking db ) : base( db )
		{
		}
		
	}
}
