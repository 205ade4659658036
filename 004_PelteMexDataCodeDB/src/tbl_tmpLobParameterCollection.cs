/*
 * Concrete collection class whose internal constructor hands the TfsVersionControl object to
 * tbl_tmpLobParameterCollection_Base.
 */
namespace PelteMex.Data.CodeDB
{
	public class tbl_tmpLobParameterCollection : tbl_tmpLobParameterCollection_Base
	{
		internal tbl_tmpLobParameterCollection(TfsVersionControl db) : base(db)
		{
		}
	}
}
