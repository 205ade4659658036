/*
 * Concrete StoredQueries accessor whose internal constructor means only this assembly creates
 * instances.
 */
namespace PelteMex.Data.WorkItemDB {
	using System.Data.SqlTypes;

	public class StoredQueriesCollection : StoredQueriesCollection_Base {
		internal StoredQueriesCollection(TfsWorkItemTracking db) : base(db) {
		}
	}
}
