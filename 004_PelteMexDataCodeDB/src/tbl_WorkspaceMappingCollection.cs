/*
 * Concrete collection class whose internal constructor hands the TfsVersionControl object to
 * tbl_WorkspaceMappingCollection_Base.
 */
namespace PelteMex.Data.CodeDB
{
	public class tbl_WorkspaceMappingCollection : tbl_WorkspaceMappingCollection_Base
	{
		internal tbl_WorkspaceMappingCollection(TfsVersionControl db) : base(db)
		{
		}
	}
}
