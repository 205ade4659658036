using System;

namespace PelteMex.Data.CodeDB
{
	///<summary>
	/// There are no comments for PelteMex.Data.CodeDB.tbl_MergeHistoryRow in the schema.
	///</summary>
	[Serializable()]
	public class tbl_MergeHistoryRow : PelteMex.Data.CodeDB.tbl_MergeHistoryRow_Base
	{
		/// <summary>
		/// Adds nothing to the base class. The public parameterless constructor lets rows be
		/// created empty and filled in through their properties.
		/// </summary>
		public tbl_MergeHistoryRow()
		{
		}
	} // end of tbl_MergeHistoryRow
} // end of namespace
