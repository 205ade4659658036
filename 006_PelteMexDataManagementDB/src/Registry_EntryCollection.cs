using System.Data.SqlClient;
namespace PelteMex.Data.ManagementDB
{
  /// <summary>
  /// Defines a data type that represents the Registry_Entry table.
  /// </summary>
  public class Registry_EntryCollection : Registry_EntryCollection_Base
  {
    #region Construction.
    /// <summary>
    /// Create a new instance.
    /// </summary>
    /// <param name="db">
    /// The database to use to carry out data access.
    /// </param>
    internal Registry_EntryCollection(TFSDB db) : base(db)
    {
    }
    #endregion
  }
}
