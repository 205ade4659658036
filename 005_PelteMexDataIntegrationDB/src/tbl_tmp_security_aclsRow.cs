using System;

namespace PelteMex.Data.IntegrationDB
{
	/// <summary>
	/// Represents a record of the 'dbo.tbl_tmp_security_acls' table.
	/// </summary>
	[Serializable()]
	public class tbl_tmp_security_aclsRow : tbl_tmp_security_aclsRow_Base
	{
		#region Constructors

		/// <summary>
		/// This adds nothing to the base class and exists to hold extensions specific to the record
		/// type.
		/// </summary>
		public tbl_tmp_security_aclsRow()
		     : base()
		{
		}

		#endregion
	}
}
