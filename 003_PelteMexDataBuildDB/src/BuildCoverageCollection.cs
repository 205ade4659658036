/*
 * Concrete subclass of BuildCoverageCollection_Base; its internal constructor restricts creation
 * to this assembly.
 */
namespace PelteMex.Data.BuildDB {
	public class BuildCoverageCollection : BuildCoverageCollection_Base {
		internal BuildCoverageCollection(TfsBuild db) : base(db) { }
	}
}
