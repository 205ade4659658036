/*
 * A concrete TreeProperties collection; its internal constructor hands the database object to
 * TreePropertiesCollection_Base.
 */
namespace PelteMex.Data.WorkItemDB
{
	public class TreePropertiesCollection: TreePropertiesCollection_Base
	{
		internal TreePropertiesCollection(TfsWorkItemTracking db) : base(db)
		{}
	}
}
