using System;

namespace PelteMex.Data.CodeDB {
	/// <summary>
	/// Represents a record of the 'tbl_PendingChange' table.
	/// </summary>
	[Serializable]
	public class tbl_PendingChangeRow : tbl_PendingChangeRow_Base {

		/// <summary>
		/// Constructs a new instance.
		/// </summary>
		public tbl_PendingChangeRow () {
		} //tbl_PendingChangeRow

	} //class tbl_PendingChangeRow

} //namespace PelteMex.Data.CodeDB
