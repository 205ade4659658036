using System;
using System.Data.SqlClient;

namespace PelteMex.Data.BuildDB
{
	/// <summary>
	/// Strongly-typed collection for the tbl_BuildQualityRow class.
	/// </summary>
	[Serializable]
	public class tbl_BuildQualityRow : tbl_BuildQualityRow_Base
	{
		//There are no methods
		
		///<summary>
		/// Constructs a new instance of the <see cref="tbl_BuildQualityRow"/> class.
		/// </summary>
		public tbl_BuildQualityRow() {}
	}
}
