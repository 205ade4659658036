using System;

namespace PelteMex.Data.IntegrationDB
{
	/// <summary>
	/// This is a class that represents a row in the 'dbo.tbl_security_identity_cache' table.
	/// </summary>
	[Serializable]
	public class tbl_security_identity_cacheRow : tbl_security_identity_cacheRow_Base
	{
		#region constructors
		/// <summary>
		/// Empty constructor; the row starts with its base class field defaults.
		/// </summary>
		public tbl_security_identity_cacheRow()
		{
		}
		#endregion
	}
}
