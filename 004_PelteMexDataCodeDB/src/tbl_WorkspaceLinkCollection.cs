namespace PelteMex.Data.CodeDB
{
	/// <summary>
	/// This is a collection class for the tbl_WorkspaceLink table.
	/// </summary>
	public class tbl_WorkspaceLinkCollection : tbl_WorkspaceLinkCollection_Base
	{
		/// <summary>
		/// Internal, so instances can only be created inside this assembly.
		/// </summary>
		internal tbl_WorkspaceLinkCollection( TfsVersionControl db )
			: base( db )
		{
		}
	}
}
