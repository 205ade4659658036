using System;

namespace PelteMex.Data.CodeDB {
	/// <summary>
	/// Represents a record of the 'tbl_Workspace' table.
	/// </summary>
	[Serializable]
	public class tbl_WorkspaceRow : tbl_WorkspaceRow_Base {

		/// <summary>
		/// Constructs a new instance.
		/// </summary>
		public tbl_WorkspaceRow () {
		} //tbl_WorkspaceRow

	} //class tbl_WorkspaceRow

} //namespace PelteMex.Data.CodeDB
