using System.Data.SqlClient;
namespace PelteMex.Data.ManagementDB
{
  /// <summary>
  /// Defines a data type that represents the WorkItemFilesUsed table.
  /// </summary>
  public class WorkItemFilesUsedCollection : WorkItemFilesUsedCollection_Base
  {
    #region Construction.
    /// <summary>
    /// Create a new instance.
    /// </summary>
    /// <param name="db">
    /// The database to use to carry out data access.
    /// </param>
    internal WorkItemFilesUsedCollection(TFSDB db) : base(db)
    {
    }
    #endregion
  }
}
