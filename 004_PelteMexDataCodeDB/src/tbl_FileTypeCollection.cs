namespace PelteMex.Data.CodeDB
{
    /// <summary>
	/// A strongly-typed collection of <c>PelteMex.Data.CodeDB.tbl_FileTypeRow</c> objects.
    /// </summary>
	public class tbl_FileTypeCollection : tbl_FileTypeCollection_Base
	{
		/// <summary>
		/// Only code inside this assembly can construct the collection.
		/// </summary>
		internal tbl_FileTypeCollection(TfsVersionControl db) : base(db) {}
	}
}
