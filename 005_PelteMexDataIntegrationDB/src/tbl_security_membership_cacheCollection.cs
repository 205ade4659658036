namespace PelteMex.Data.IntegrationDB
{
	/// <summary>
	/// The class object that represents the Data Access Layer for the tbl_security_membership_cache Database Table/View/etc.
	/// </summary>
	public class tbl_security_membership_cacheCollection : tbl_security_membership_cacheCollection_Base
	{
		/// <summary>
		/// The constructor is internal, so only code in this assembly can create the collection.
		/// </summary>
		internal tbl_security_membership_cacheCollection (TfsIntegration db) : base(db) {}
	}
}
