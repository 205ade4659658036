using System;
using System.Data.SqlClient;

namespace PelteMex.Data.BuildDB
{
	/// <summary>
	/// Strongly-typed collection for the tbl_WorkspaceTemplateRow class.
	/// </summary>
	[Serializable]
	public class tbl_WorkspaceTemplateRow : tbl_WorkspaceTemplateRow_Base
	{
		//There are no methods
		
		///<summary>
		/// Constructs a new instance of the <see cref="tbl_WorkspaceTemplateRow"/> class.
		/// </summary>
		public tbl_WorkspaceTemplateRow() {}
	}
}
