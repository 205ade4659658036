using System.Data;
using System.Data.SqlClient;

namespace PelteMex.Data.IntegrationDB
{
	/// <summary>
	/// Subclass this type to add functionality to your data-access methods.
	/// </summary>
	public class TfsIntegration : TfsIntegration_Base
	{
		//===============================
		// Constructor
		//===============================
		/// <summary>
		/// Constructs a new TfsIntegration object.
		/// </summary>
		/// <param name="connection">The databas connection
		/// This constructor will call the InitConnection() method after the TfsIntegration object is constructed.</param>
		public TfsIntegration(string connection) : base(false)
		{
			// The connection string must be set before InitConnection, since CreateConnection
			// reads it.
			_cn = connection;
			InitConnection();
		}

		//===============================
		// CreateConnection
		//===============================
		protected override IDbConnection CreateConnection()
		{
			// A new SqlConnection is made on each call; when it gets opened is up to the base
			// class.
			return new SqlConnection(_cn);
		}

		//===============================
		// CreateDataTable
		//===============================
		protected internal DataTable CreateDataTable(IDbCommand command)
		{
			DataTable results = new DataTable();
			// The command must be a SqlCommand or the cast throws; Fill opens and closes the
			// connection itself when it is closed.
			new SqlDataAdapter((SqlCommand)command).Fill(results);
			return results;
		}

		//===============================
		// CreateSqlParameterName
		//===============================
		protected internal override string CreateSqlParameterName(string paramName)
		{
			// The @ prefix is the SQL Server form of a named parameter; the collections build
			// placeholders with this method and bind values under the same name.
			return "@" + paramName;
		}

		//===============================
		// CreateCollectionParameterName
		//===============================
		protected override string CreateCollectionParameterName(string baseParamName)
		{
			return "@" + baseParamName;
		}

		//-----------------------------
		// Instance variables
		//-----------------------------
		private string _cn;
	}
}
