/*
 * Exposes its base collection through an internal constructor that only forwards the database
 * object.
 */
namespace PelteMex.Data.CodeDB
{
	public class tbl_VersionedItemCollection : tbl_VersionedItemCollection_Base
	{
		internal tbl_VersionedItemCollection(PelteMex.Data.CodeDB.TfsVersionControl db):base(db)
		{		
		}
	}
}
