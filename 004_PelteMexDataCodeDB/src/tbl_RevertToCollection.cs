namespace PelteMex.Data.CodeDB
{
	///<summary>
	/// There are no comments for PelteMex.Data.CodeDB.tbl_RevertToCollection in the schema.
	///</summary>
	public class tbl_RevertToCollection : PelteMex.Data.CodeDB.tbl_RevertToCollection_Base
	{
		/// <summary>
		/// Only this assembly can create it. All behaviour comes from the base class.
		/// </summary>
		internal tbl_RevertToCollection(TfsVersionControl db) : base(db)
		{
		}
	}
} // end of namespace
