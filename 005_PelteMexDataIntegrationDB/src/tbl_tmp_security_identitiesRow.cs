using System;

namespace PelteMex.Data.IntegrationDB
{
	/// <summary>
	/// This is a class that represents a row in the 'dbo.tbl_tmp_security_identities' table.
	/// </summary>
	[Serializable]
	public class tbl_tmp_security_identitiesRow : tbl_tmp_security_identitiesRow_Base
	{
		#region constructors
		/// <summary>
		/// Empty constructor; the row starts with its base class field defaults.
		/// </summary>
		public tbl_tmp_security_identitiesRow()
		{
		}
		#endregion
	}
}
