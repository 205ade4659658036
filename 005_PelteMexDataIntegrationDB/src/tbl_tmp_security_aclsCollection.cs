namespace PelteMex.Data.IntegrationDB
{
	/// <summary>
	/// This is a collection class that represents all the records in the 'dbo.tbl_tmp_security_acls' table.
	/// </summary>
	public class tbl_tmp_security_aclsCollection : tbl_tmp_security_aclsCollection_Base
	{
		#region constructors
		/// <summary>
		/// No direct instantiation.  This constructor only accessible
		/// by way of the Database object.  This forces the public
		/// interface to be through the TableCollection object.
		/// </summary>
		/// <remarks>
		/// This constructor is used by the Database object.
		/// </remarks>
		internal tbl_tmp_security_aclsCollection(TfsIntegration db) : base(db)
		{
		}
		#endregion
	}
}
