using System;

namespace PelteMex.Data.IntegrationDB
{
	/// <summary>
	/// This is a class that represents a row in the 'dbo.tbl_gss_group_membership' table.
	/// </summary>
	[Serializable]
	public class tbl_gss_group_membershipRow : tbl_gss_group_membershipRow_Base
	{
		#region constructors
		/// <summary>
		/// Empty constructor; the row starts with its base class field defaults.
		/// </summary>
		public tbl_gss_group_membershipRow()
		{
		}
		#endregion
	}
}
