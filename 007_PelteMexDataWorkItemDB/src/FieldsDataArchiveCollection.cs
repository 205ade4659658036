namespace PelteMex.Data.WorkItemDB {

  /// <summary>
  /// The collection class for working with the 'FieldsDataArchive' table.
  /// </summary>
  /// <remarks>
  /// This is an empty derived class and will not be overwritten if changes are made
  /// and code is regenerated.
  /// </remarks>
  public class FieldsDataArchiveCollection : FieldsDataArchiveCollection_Base {
    /// <summary>
    /// The constructor is internal, so only code in this assembly, such as the database object, can
    /// create the collection.
    /// </summary>
    internal FieldsDataArchiveCollection(TfsWorkItemTracking db) : base(db) {
    }
  }
}
