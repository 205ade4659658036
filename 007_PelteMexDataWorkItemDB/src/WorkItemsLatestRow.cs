namespace PelteMex.Data.WorkItemDB {
  using System;

  /// <summary>
  /// This is an empty table row class and will not be overwritten if changes
  /// are made and code is regenerated. Put any extensions to the generated class in this class.
  /// </summary>
  [Serializable]
  public class WorkItemsLatestRow : WorkItemsLatestRow_Base
  {
    /// <summary>
    /// Initializes a new instance of <see cref="WorkItemsLatestRow"/>.
    /// </summary>
    public WorkItemsLatestRow() : base() {}
  }
}
