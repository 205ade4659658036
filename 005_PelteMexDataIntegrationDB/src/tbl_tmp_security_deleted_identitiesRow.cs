using System;

namespace PelteMex.Data.IntegrationDB
{
	/// <summary>
	/// Represents a record of the 'dbo.tbl_tmp_security_deleted_identities' table.
	/// </summary>
	[Serializable()]
	public class tbl_tmp_security_deleted_identitiesRow : tbl_tmp_security_deleted_identitiesRow_Base
	{
		#region Constructors

		/// <summary>
		/// All behaviour comes from the base class; this derived class exists to hold any additions
		/// specific to the record type.
		/// </summary>
		public tbl_tmp_security_deleted_identitiesRow()
		     : base()
		{
		}

		#endregion
	}
}
