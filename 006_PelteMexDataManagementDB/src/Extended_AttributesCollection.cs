using System.Data.SqlClient;

namespace PelteMex.Data.ManagementDB
{
  /// <summary>
  /// Defines a data type that represents the Extended_Attributes table.
  /// </summary>
  public class Extended_AttributesCollection : Extended_AttributesCollection_Base
  {
    #region Construction.

    /// <summary>
    /// Create a new instance.
    /// </summary>
    /// <param name="db">
    /// The database to use to carry out data access.
    /// </param>
    internal Extended_AttributesCollection(TFSDB db) : base(db)
    {
    }

    #endregion

  }
}
