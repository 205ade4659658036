using System;
using System.Data.SqlClient;

namespace PelteMex.Data.BuildDB
{
	/// <summary>
	/// Strongly-typed collection for the tbl_WorkspaceMappingRow class.
	/// </summary>
	[Serializable]
	public class tbl_WorkspaceMappingRow : tbl_WorkspaceMappingRow_Base
	{
		//There are no methods
		
		///<summary>
		/// Constructs a new instance of the <see cref="tbl_WorkspaceMappingRow"/> class.
		/// </summary>
		public tbl_WorkspaceMappingRow() {}
	}
}
