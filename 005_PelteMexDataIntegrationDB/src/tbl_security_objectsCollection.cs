namespace PelteMex.Data.IntegrationDB
{
	/// <summary>
	/// Encapsulates access to the 'dbo.tbl_security_objects' table.
	/// </summary>
	public class tbl_security_objectsCollection : tbl_security_objectsCollection_Base
	{
		/// <summary>
		/// Only code in the same assembly can create this, so instances come from the owning
		/// TfsIntegration.
		/// </summary>
		internal tbl_security_objectsCollection(TfsIntegration db)
			: base(db)
		{
		}
	}
}
