using System.Data.SqlClient;

namespace PelteMex.Data.ManagementDB
{
	/// <summary>
	/// Defines a data type that represents the Nodes table.
	/// </summary>
  public class NodesCollection : NodesCollection_Base
  {
    #region Construction.

    /// <summary>
    /// Create a new instance.
    /// </summary>
    /// <param name="db">
    /// The database to use to carry out data access.
    /// </param>
    internal NodesCollection(TFSDB db) : base(db)
    {
    }

    #endregion

	}
}
