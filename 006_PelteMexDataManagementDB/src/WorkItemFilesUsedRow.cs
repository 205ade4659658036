using System;

namespace PelteMex.Data.ManagementDB
{
  /// <summary>
  /// Encapsulates a DataRow of type WorkItemFilesUsed.
  /// </summary>
  [Serializable]
  public class WorkItemFilesUsedRow : WorkItemFilesUsedRow_Base
  {
    /// <summary>
    /// Create a new instance.
    /// </summary>
    public WorkItemFilesUsedRow()
    {
    }
  }
}
