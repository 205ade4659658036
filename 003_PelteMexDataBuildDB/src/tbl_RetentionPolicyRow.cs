using System;
using System.Data.SqlClient;

namespace PelteMex.Data.BuildDB
{
	/// <summary>
	/// Strongly-typed collection for the tbl_RetentionPolicyRow class.
	/// </summary>
	[Serializable]
	public class tbl_RetentionPolicyRow : tbl_RetentionPolicyRow_Base
	{
		//There are no methods
		
		///<summary>
		/// Constructs a new instance of the <see cref="tbl_RetentionPolicyRow"/> class.
		/// </summary>
		public tbl_RetentionPolicyRow() {}
	}
}
