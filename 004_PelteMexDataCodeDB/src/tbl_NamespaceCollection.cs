/*
 * Concrete, instantiable form of the base table-access class, constructible only inside this
 * assembly with a shared database handle.
 */
namespace PelteMex.Data.CodeDB
{
	public class tbl_NamespaceCollection : tbl_NamespaceCollection_Base
	{
		internal tbl_NamespaceCollection(TfsVersionControl db) : base(db){}
	}
}
