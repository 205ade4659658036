namespace PelteMex.Data.CodeDB
{
	///<summary>
	/// There are no comments for PelteMex.Data.CodeDB.tbl_PolicyFailureCollection in the schema.
	///</summary>
	public class tbl_PolicyFailureCollection : PelteMex.Data.CodeDB.tbl_PolicyFailureCollection_Base
	{
		/// <summary>
		/// Only this assembly can create it. All behaviour comes from the base class.
		/// </summary>
		internal tbl_PolicyFailureCollection(TfsVersionControl db) : base(db)
		{
		}
	}
} // end of namespace
