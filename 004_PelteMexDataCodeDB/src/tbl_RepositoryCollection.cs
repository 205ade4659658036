/*
 * Concrete tbl_Repository collection that only this assembly can construct, with all behavior
 * inherited.
 */
namespace PelteMex.Data.CodeDB
{
	public class tbl_RepositoryCollection : tbl_RepositoryCollection_Base
	{
		internal tbl_RepositoryCollection(TfsVersionControl db)
			: base(db)
		{
		}
	}
}
