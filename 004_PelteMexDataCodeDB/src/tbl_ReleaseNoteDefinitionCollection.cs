namespace PelteMex.Data.CodeDB {
	/// <summary>
	/// Provides methods for retrieving and modifying <see cref="tbl_ReleaseNoteDefinitionRow"/> instances.
	/// </summary>
	/// <remarks>
	/// This file can be modified.  The original file will not be overwritten
	/// by the code generator.
	/// </remarks>
	public class tbl_ReleaseNoteDefinitionCollection : tbl_ReleaseNoteDefinitionCollection_Base {
		/// <summary>
		/// Only code inside this assembly can create this class. It adds nothing to its base class
		/// and is where custom methods for the table go.
		/// </summary>
		internal tbl_ReleaseNoteDefinitionCollection(TfsVersionControl db)
			: base(db) {
		}
	}
}
