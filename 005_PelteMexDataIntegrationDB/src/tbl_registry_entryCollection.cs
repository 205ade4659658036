/*
 * Concrete collection for tbl_registry_entry; its internal constructor lets only this assembly
 * create one.
 */
namespace PelteMex.Data.IntegrationDB {
	public class tbl_registry_entryCollection : tbl_registry_entryCollection_Base
	{
		internal tbl_registry_entryCollection(TfsIntegration db) : base (db) { }
	}
}
