using System;

namespace PelteMex.Data.IntegrationDB
{
	/// <summary>
	/// This is a class that represents a row in the 'dbo.tbl_service_interface' table.
	/// </summary>
	[Serializable]
	public class tbl_service_interfaceRow : tbl_service_interfaceRow_Base
	{
		#region constructors
		/// <summary>
		/// Empty constructor; the row starts with its base class field defaults.
		/// </summary>
		public tbl_service_interfaceRow()
		{
		}
		#endregion
	}
}
