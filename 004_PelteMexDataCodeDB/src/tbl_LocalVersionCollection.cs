/*
 * Concrete collection; its internal constructor limits creation to this assembly.
 */
namespace PelteMex.Data.CodeDB
{
	public class tbl_LocalVersionCollection : tbl_LocalVersionCollection_Base
	{ 
		internal tbl_LocalVersionCollection(TfsVersionControl db) : base(db)
		{
		}
	}
}
