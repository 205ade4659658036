namespace PelteMex.Data.IntegrationDB
{
	/// <summary>
	/// This is a collection class that represents all the records in the 'dbo.tbl_gss_group_membership' table.
	/// </summary>
	public class tbl_gss_group_membershipCollection : tbl_gss_group_membershipCollection_Base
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
		internal tbl_gss_group_membershipCollection(TfsIntegration db) : base(db)
		{
		}
		#endregion
	}
}
