namespace PelteMex.Data.IntegrationDB
{
	/// <summary>
	/// Encapsulates access to the 'dbo.tbl_security_ismember_cache' table.
	/// </summary>
	public class tbl_security_ismember_cacheCollection : tbl_security_ismember_cacheCollection_Base
	{
		/// <summary>
		/// Only code in the same assembly can create this, so instances come from the owning
		/// TfsIntegration.
		/// </summary>
		internal tbl_security_ismember_cacheCollection(TfsIntegration db)
			: base(db)
		{
		}
	}
}
