/*
 * Concrete tbl_tmpPendingMerge collection that only this assembly can construct, with all behavior
 * coming from its base.
 */
namespace PelteMex.Data.CodeDB
{
	public class tbl_tmpPendingMergeCollection : tbl_tmpPendingMergeCollection_Base
	{
		internal tbl_tmpPendingMergeCollection(TfsVersionControl db)
			: base(db)
		{
		}
	}
}
