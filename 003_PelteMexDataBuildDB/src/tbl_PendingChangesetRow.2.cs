using System;
using System.Data.SqlClient;

namespace PelteMex.Data.BuildDB
{
	/// <summary>
	/// Strongly-typed collection for the tbl_PendingChangesetRow class.
	/// </summary>
	[Serializable]
	public class tbl_PendingChangesetRow : tbl_PendingChangesetRow_Base
	{
		//There are no methods
		
		///<summary>
		/// Constructs a new instance of the <see cref="tbl_PendingChangesetRow"/> class.
		/// </summary>
		public tbl_PendingChangesetRow() {}
	}
}
