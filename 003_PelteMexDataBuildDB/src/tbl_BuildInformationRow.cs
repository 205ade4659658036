using System;
using System.Data.SqlClient;

namespace PelteMex.Data.BuildDB
{
	/// <summary>
	/// Strongly-typed collection for the tbl_BuildInformationRow class.
	/// </summary>
	[Serializable]
	public class tbl_BuildInformationRow : tbl_BuildInformationRow_Base
	{
		//There are no methods
		
		///<summary>
		/// Constructs a new instance of the <see cref="tbl_BuildInformationRow"/> class.
		/// </summary>
		public tbl_BuildInformationRow() {}
	}
}
