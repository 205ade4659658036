/*
 * A concrete collection that passes its database object to FieldUsagesCollection_Base; its
 * internal constructor lets only this assembly create it.
 */
namespace PelteMex.Data.WorkItemDB
{
	public class FieldUsagesCollection: FieldUsagesCollection_Base
	{
		internal FieldUsagesCollection(TfsWorkItemTracking db) : base(db)
		{}
	}
}
