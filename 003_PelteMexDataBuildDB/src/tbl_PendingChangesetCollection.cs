/*
 * Concrete tbl_PendingChangeset collection; its internal constructor limits creation to this
 * assembly.
 */
namespace PelteMex.Data.BuildDB
{
	public class tbl_PendingChangesetCollection : tbl_PendingChangesetCollection_Base
	{
		internal tbl_PendingChangesetCollection(TfsBuild db) : base(db)
		{
		}
	}
}
