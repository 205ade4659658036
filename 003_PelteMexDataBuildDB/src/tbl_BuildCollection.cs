/*
 * Concrete subclass of tbl_BuildCollection_Base, constructible only inside this assembly.
 */
namespace PelteMex.Data.BuildDB {
	public class tbl_BuildCollection : tbl_BuildCollection_Base {
		internal tbl_BuildCollection(TfsBuild db) : base(db) { }
	}
}
