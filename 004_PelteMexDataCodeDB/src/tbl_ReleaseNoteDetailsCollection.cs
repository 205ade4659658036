/*
 * Concrete subclass with only an internal constructor, so its base's table access is created only
 * inside this assembly.
 */
using System.Data.SqlClient;

namespace PelteMex.Data.CodeDB
{
	#region tbl_ReleaseNoteDetailsCollection

	public  class tbl_ReleaseNoteDetailsCollection : tbl_ReleaseNoteDetailsCollection_Base
	{
		internal tbl_ReleaseNoteDetailsCollection(TfsVersionControl db):base(db)
		{}


	} // tbl_ReleaseNoteDetailsCollection


	#endregion

} // namespace
