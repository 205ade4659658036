namespace PelteMex.Data.CodeDB
{
	using System;
	using System.Data.SqlClient;

	/// <summary>
	/// Represents a single row of data in the vtbl_VersionedItem virtual table.
	/// </summary>
	[Serializable]
	public class tbl_VersionedItemRow : tbl_VersionedItemRow_Base
	{
		/// <summary>
		/// Creates a new <see cref="tbl_VersionedItemRow"/> object.
		/// </summary>
		public tbl_VersionedItemRow() : base()
		{
		}
	}
}
