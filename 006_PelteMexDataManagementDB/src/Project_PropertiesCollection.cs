using System.Data.SqlClient;
namespace PelteMex.Data.ManagementDB
{
  /// <summary>
  /// Defines a data type that represents the Project_Properties table.
  /// </summary>
  public class Project_PropertiesCollection : Project_PropertiesCollection_Base
  {
    #region Construction.
    /// <summary>
    /// Create a new instance.
    /// </summary>
    /// <param name="db">
    /// The database to use to carry out data access.
    /// </param>
    internal Project_PropertiesCollection(TFSDB db) : base(db)
    {
    }
    #endregion
  }
}
