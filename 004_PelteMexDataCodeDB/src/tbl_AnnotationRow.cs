namespace PelteMex.Data.CodeDB
{
	using System;

	/// <summary>
	/// Represents a strongly typed row of the tbl_Annotation table.
	/// </summary>
	[Serializable]
	public class tbl_AnnotationRow : tbl_AnnotationRow_Base
	{
		/// <summary>
		/// Needed so rows can be created with no arguments.
		/// </summary>
		public tbl_AnnotationRow() {}
	}
}
