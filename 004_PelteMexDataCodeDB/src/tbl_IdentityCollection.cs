namespace PelteMex.Data.CodeDB
{
    /// <summary>
	/// A strongly-typed collection of <c>PelteMex.Data.CodeDB.tbl_IdentityRow</c> objects.
    /// </summary>
	public class tbl_IdentityCollection : tbl_IdentityCollection_Base
	{
		/// <summary>
		/// Only code inside this assembly can construct the collection.
		/// </summary>
		internal tbl_IdentityCollection(TfsVersionControl db) : base(db) {}
	}
}
