using System;
using System.Data.SqlClient;

namespace PelteMex.Data.BuildDB
{
	/// <summary>
	/// Strongly-typed collection for the tbl_BuildInformationTypeRow class.
	/// </summary>
	[Serializable]
	public class tbl_BuildInformationTypeRow : tbl_BuildInformationTypeRow_Base
	{
		//There are no methods
		
		///<summary>
		/// Constructs a new instance of the <see cref="tbl_BuildInformationTypeRow"/> class.
		/// </summary>
		public tbl_BuildInformationTypeRow() {}
	}
}
