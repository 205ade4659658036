namespace PelteMex.Data.CodeDB
{
	using System;

	/// <summary>
	/// Represents a strongly typed row of the tbl_Extension table.
	/// </summary>
	[Serializable]
	public class tbl_ExtensionRow : tbl_ExtensionRow_Base
	{
		/// <summary>
		/// Needed so rows can be created with no arguments.
		/// </summary>
		public tbl_ExtensionRow() {}
	}
}
