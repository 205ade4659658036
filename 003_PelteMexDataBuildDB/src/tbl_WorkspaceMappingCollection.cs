/*
 * Concrete subclass of tbl_WorkspaceMappingCollection_Base, constructible only within this
 * assembly.
 */
namespace PelteMex.Data.BuildDB {
	public class tbl_WorkspaceMappingCollection : tbl_WorkspaceMappingCollection_Base {
		internal tbl_WorkspaceMappingCollection(TfsBuild db) : base(db) { }
	}
}
