using System;
using PelteMex.Data;

namespace PelteMex.Data.IntegrationDB
{
	/// <summary>
	/// Class <c>Row</c> mapped to table <c>dbo.tbl_security_membership_cache</c>
	/// </summary>	
	[Serializable]
	public class tbl_security_membership_cacheRow : tbl_security_membership_cacheRow_Base
	{
		/// <summary>
		/// The public parameterless constructor lets the mapping code create rows before filling in
		/// their fields.
		/// </summary>
		public tbl_security_membership_cacheRow()
		{
		}
	}
}
