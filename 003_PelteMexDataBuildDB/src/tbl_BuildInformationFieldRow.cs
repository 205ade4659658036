using System;
using System.Data.SqlClient;

namespace PelteMex.Data.BuildDB
{
	/// <summary>
	/// Strongly-typed collection for the tbl_BuildInformationFieldRow class.
	/// </summary>
	[Serializable]
	public class tbl_BuildInformationFieldRow : tbl_BuildInformationFieldRow_Base
	{
		//There are no methods
		
		///<summary>
		/// Constructs a new instance of the <see cref="tbl_BuildInformationFieldRow"/> class.
		/// </summary>
		public tbl_BuildInformationFieldRow() {}
	}
}
