namespace PelteMex.Data.WorkItemDB
{
	using System.Data;
	using System.Data.SqlClient;

	/// <summary>
	/// This class the front-end for the TfsWorkItemTracking hierarchy. It provides access to the database in a variety of ways for all 
	/// concrete, non-collection classes in the hierarchy (TfsWorkItemTracking_Base).  It contains methods to get 
	/// transactions working as well as CreateCommand.
	/// </summary>
	public class TfsWorkItemTracking : TfsWorkItemTracking_Base
	{
		#region Member Variables
		/// <summary>
		/// The connection string.
		/// </summary>
		private string _cn;
		#endregion

		#region Construction/Destruction
		/// <summary>
		/// Constructor that takes the connection string.
		/// </summary>
		/// <param name="connection">The connection string.</param>
		public TfsWorkItemTracking(string connection) : base(false)
		{
			// The string must be stored before InitConnection, because CreateConnection reads it;
			// this is why the base constructor is called with false.
			_cn = connection;
			// Opening here means a bad connection string or an unreachable server throws from the
			// constructor.
			InitConnection();
		}

		/// <summary>
		/// Returns a new connection.
		/// </summary>
		/// <returns>The new connection.</returns>
		protected override System.Data.IDbConnection CreateConnection()
		{
			// Each call builds a new connection from the stored string.
			return new SqlConnection(_cn);
		}
		#endregion

		#region DB methods
		/// <summary>
		/// Fills a datatable with data from a command.
		/// </summary>
		/// <param name="command">The command yielding the result.</param>
		/// <returns>A data table of the results.</returns>
		protected internal DataTable CreateDataTable(IDbCommand command)
		{
			DataTable tbl = new DataTable();
			// The cast means only SqlCommand objects are accepted; another command type throws
			// InvalidCastException.
			new SqlDataAdapter((SqlCommand) command).Fill(tbl);
			return tbl;
		}
		#endregion

		#region Column Name Support
		/// <summary>
		/// Creates the parameter name with a prefix.
		/// </summary>
		/// <param name="paramName">The parameter name.</param>
		/// <returns>The parameter name with prefix.</returns>
		protected internal override string CreateSqlParameterName(string paramName)
		{
			// SQL Server marks named parameters with an at sign; for example "ID" becomes "@ID".
			return "@" + paramName;
		}
		/// <summary>
		/// Creates the parameter name with a prefix.
		/// </summary>
		/// <param name="baseParamName">The parameter name.</param>
		/// <returns>The parameter name with prefix.</returns>
		protected override string CreateCollectionParameterName(string baseParamName)
		{
			// Uses the same prefix as CreateSqlParameterName, so names in custom SQL match the
			// names added through AddParameter.
			return "@" + baseParamName;
		}
		#endregion
	}
}
