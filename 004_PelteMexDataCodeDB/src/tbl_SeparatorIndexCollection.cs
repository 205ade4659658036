/*
 * Wraps its base collection behind a constructor that only this assembly can call.
 */
namespace PelteMex.Data.CodeDB
{
	public class tbl_SeparatorIndexCollection : tbl_SeparatorIndexCollection_Base
	{
		internal tbl_SeparatorIndexCollection(PelteMex.Data.CodeDB.TfsVersionControl db):base(db)
		{		
		}
	}
}
