/*
 * Concrete subclass that adds nothing to its base and can only be constructed inside this
 * assembly.
 */
using System.Data.SqlClient;

namespace PelteMex.Data.CodeDB
{
	#region tbl_PendingDeltaCollection

	public  class tbl_PendingDeltaCollection : tbl_PendingDeltaCollection_Base
	{
		internal tbl_PendingDeltaCollection(TfsVersionControl db):base(db)
		{}


	} // tbl_PendingDeltaCollection


	#endregion

} // namespace
