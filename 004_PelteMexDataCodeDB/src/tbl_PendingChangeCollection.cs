/*
 * Concrete collection class whose internal constructor hands the TfsVersionControl object to
 * tbl_PendingChangeCollection_Base.
 */
namespace PelteMex.Data.CodeDB
{
	public class tbl_PendingChangeCollection : tbl_PendingChangeCollection_Base
	{
		internal tbl_PendingChangeCollection(TfsVersionControl db) : base(db)
		{
		}
	}
}
