namespace PelteMex.Data.IntegrationDB
{
	/// <summary>
	/// The class object that represents the Data Access Layer for the tbl_server_status Database Table/View/etc.
	/// </summary>
	public class tbl_server_statusCollection : tbl_server_statusCollection_Base
	{
		/// <summary>
		/// The constructor is internal, so instances can only be created inside this assembly.
		/// </summary>
		internal tbl_server_statusCollection (TfsIntegration db) : base(db) {}
	}
}
