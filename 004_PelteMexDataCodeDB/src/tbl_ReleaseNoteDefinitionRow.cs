using System;

namespace PelteMex.Data.CodeDB {
	/// <summary>
	/// Represents a record of the 'tbl_ReleaseNoteDefinition' table.
	/// </summary>
	[Serializable]
	public class tbl_ReleaseNoteDefinitionRow : tbl_ReleaseNoteDefinitionRow_Base {

		/// <summary>
		/// Constructs a new instance.
		/// </summary>
		public tbl_ReleaseNoteDefinitionRow () {
		} //tbl_ReleaseNoteDefinitionRow

	} //class tbl_ReleaseNoteDefinitionRow

} //namespace PelteMex.Data.CodeDB
