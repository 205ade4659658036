using System.Data.SqlClient;

using PelteMex.Data.BuildDB;

namespace PelteMex.Data.BuildDB
{
	/// <summary>
	/// A collection of <see cref="tbl_WorkspaceMappingCacheRow"/> objects that
	/// have been cached in memory for performance.
	/// </summary>
	public class tbl_WorkspaceMappingCacheCollection : tbl_WorkspaceMappingCacheCollection_Base
	{
		/// <summary>
		/// Create a new instance of the <see cref="tbl_WorkspaceMappingCacheCollection"/> class.
		/// </summary>
		internal tbl_WorkspaceMappingCacheCollection(TfsBuild db) : base (db) {}
	}
}
