/*
 * Concrete subclass of TestResultCollection_Base that only code in this assembly can construct.
 */
namespace PelteMex.Data.BuildDB {
	public class TestResultCollection : TestResultCollection_Base {
		internal TestResultCollection(TfsBuild db) : base(db) { }
	}
}
