/*
 * Wraps its base collection with a constructor that only this assembly can call.
 */
namespace PelteMex.Data.CodeDB
{
	public class tbl_FileCollection : tbl_FileCollection_Base
	{
		internal tbl_FileCollection(PelteMex.Data.CodeDB.TfsVersionControl db):base(db)
		{		
		}
	}
}
