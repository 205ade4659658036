/*
 * Wraps its base collection with an internal constructor that passes the database object straight
 * through.
 */
namespace PelteMex.Data.CodeDB
{
	public class tbl_PermissionNoInheritCollection : tbl_PermissionNoInheritCollection_Base
	{
		internal tbl_PermissionNoInheritCollection(PelteMex.Data.CodeDB.TfsVersionControl db):base(db)
		{		
		}
	}
}
