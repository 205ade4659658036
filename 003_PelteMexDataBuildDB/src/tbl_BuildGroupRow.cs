using System;
using System.Data.SqlClient;

namespace PelteMex.Data.BuildDB
{
	/// <summary>
	/// Strongly-typed collection for the tbl_BuildGroupRow class.
	/// </summary>
	[Serializable]
	public class tbl_BuildGroupRow : tbl_BuildGroupRow_Base
	{
		//There are no methods
		
		///<summary>
		/// Constructs a new instance of the <see cref="tbl_BuildGroupRow"/> class.
		/// </summary>
		public tbl_BuildGroupRow() {}
	}
}
