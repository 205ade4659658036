namespace PelteMex.Data.IntegrationDB
{
	/// <summary>
	/// An object representation of the 'tbl_service_interface' table.<br />
	/// </summary>
	public class tbl_service_interfaceCollection : tbl_service_interfaceCollection_Base
	{
		/// <summary>
		/// Constructs a new instance.
		/// </summary>
		internal tbl_service_interfaceCollection(TfsIntegration db) : base(db)
		{
		}
	}
}
