namespace PelteMex.Data.CodeDB {
	/// <summary>
	/// Provides methods for retrieving and modifying <see cref="tbl_tmpBranchRow"/> instances.
	/// </summary>
	/// <remarks>
	/// This file can be modified.  The original file will not be overwritten
	/// by the code generator.
	/// </remarks>
	public class tbl_tmpBranchCollection : tbl_tmpBranchCollection_Base {
		/// <summary>
		/// Only code inside this assembly can create this class. It adds nothing to the base class
		/// and is where custom methods for the table go.
		/// </summary>
		internal tbl_tmpBranchCollection(TfsVersionControl db)
			: base(db) {
		}
	}
}
