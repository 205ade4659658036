using System.Data;
using System.Data.SqlClient;

namespace PelteMex.Data.ManagementDB
{
  /// <summary>
  /// Represents the physical ManagementDB database.
	/// </summary>
	public class TFSDB : TFSDB_Base
	{
    #region Construction

    /// <summary>
    /// Create a new instance.
    /// </summary>
    /// <param name="connection">
    /// The connection to use to communicate with the ManagementDB physical database.
    /// </param>
    public TFSDB(string connection) : base(false)
    {
      // The connection string must be stored before InitConnection runs, because CreateConnection
      // reads _cn.
      this._cn = connection;
      InitConnection();
    }
    #endregion

    #region Construct objects.
    /// <summary>
    /// Parameter to the SqlConnection constructor.
    /// </summary>
    string _cn;

    /// <summary>
		/// Construct an IDbConnection object from the connection parameter
		/// given to the constructor.
		/// </summary>
		/// <returns>
		/// An IDbConnection object.
		/// </returns>
		protected override IDbConnection CreateConnection()
    {
      // A new SqlConnection is built from the stored string every time this is called, so each
      // call gets its own connection object.
      return new SqlConnection(_cn);
    }

    /// <summary>
    /// Construct a new DataTable and populate it with the result from
    /// the specified command.
    /// </summary>
    /// <param name="command">
    /// The command used to populate the table.
    /// </param>
    /// <returns>
    /// The constructed table.
    /// </returns>
    protected internal DataTable CreateDataTable( IDbCommand command)
    {
      DataTable dataTable = new DataTable();
      // This cast requires a SqlCommand; any other IDbCommand throws InvalidCastException.
      SqlDataAdapter dataAdapter = new SqlDataAdapter((SqlCommand) command);
      // Fill opens and closes the command's connection itself if it was closed, and otherwise
      // leaves it open.
      dataAdapter.Fill(dataTable);
      return dataTable;
    }

    /// <summary>
    /// Create the name of the specified parameter perhaps adding
    /// a parameter marker.  In sql server, a parameter marker is the
    /// at-sign 'at sign'.
    /// </summary>
    /// <param name="paramName">
    /// The name of the parameter.
    /// </param>
    /// <returns>
    /// The corret name to use to refer to the specified parameter.
    /// </returns>
    protected internal override string CreateSqlParameterName(string paramName)
    {
      // The at-sign prefix here is how "rows" becomes the "@rows" key that the paged getters look
      // up.
      return "@" + paramName;
    }

    /// <summary>
    /// Create a collection parameter name from the supplied parameter
    /// base name.
    /// </summary>
    /// <param name="baseParamName">
    /// The base parameter name.
    /// </param>
    /// <returns>
    /// The name of the parameter.
    /// </returns>
    protected override string CreateCollectionParameterName(
      string baseParamName)
    {
      return "@" + baseParamName;
    }
    #endregion
  }
}
