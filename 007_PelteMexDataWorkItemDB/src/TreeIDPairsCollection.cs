/*
 * Concrete TreeIDPairs table accessor, creatable only inside its assembly.
 */
namespace PelteMex.Data.WorkItemDB
{
	public class TreeIDPairsCollection : TreeIDPairsCollection_Base
	{
		internal TreeIDPairsCollection(TfsWorkItemTracking db) : base(db) {}
	}
}
