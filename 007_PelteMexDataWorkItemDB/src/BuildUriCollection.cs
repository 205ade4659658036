namespace PelteMex.Data.WorkItemDB {

  /// <summary>
  /// The collection class for working with the 'BuildUri' table.
  /// </summary>
  /// <remarks>
  /// This is an empty derived class and will not be overwritten if changes are made
  /// and code is regenerated.
  /// </remarks>
  public class BuildUriCollection : BuildUriCollection_Base {
    /// <summary>
    /// The constructor is internal, so only code in this assembly can create the collection.
    /// </summary>
    internal BuildUriCollection(TfsWorkItemTracking db) : base(db) {
    }
  }
}
