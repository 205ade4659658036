/*
 * Accessor for tbl_Version rows; all querying, inserting and deleting comes from the base class.
 */
namespace PelteMex.Data.CodeDB
{
	public class tbl_VersionCollection : tbl_VersionCollection_Base
	{
		/// <summary>
		/// Internal, so only code in this assembly can create one and pass the database it runs
		/// commands against.
		/// </summary>
		internal tbl_VersionCollection(TfsVersionControl db) : base(db){}
	}
}
