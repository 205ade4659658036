/*
 * Concrete subclass adding nothing to its base, constructible only within this assembly.
 */
using System.Data.SqlClient;

namespace PelteMex.Data.CodeDB
{
	#region tbl_tmpMergeCollection

	public  class tbl_tmpMergeCollection : tbl_tmpMergeCollection_Base
	{
		internal tbl_tmpMergeCollection(TfsVersionControl db):base(db)
		{}


	} // tbl_tmpMergeCollection


	#endregion

} // namespace
