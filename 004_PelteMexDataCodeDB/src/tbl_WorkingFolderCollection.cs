/*
 * Concrete collection class whose internal constructor hands the TfsVersionControl object to
 * tbl_WorkingFolderCollection_Base.
 */
namespace PelteMex.Data.CodeDB
{
	public class tbl_WorkingFolderCollection : tbl_WorkingFolderCollection_Base
	{
		internal tbl_WorkingFolderCollection(TfsVersionControl db) : base(db)
		{
		}
	}
}
