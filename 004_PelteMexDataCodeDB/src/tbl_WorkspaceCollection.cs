namespace PelteMex.Data.CodeDB
{
	using System.Data.SqlClient;
	
	/// <summary>
	/// Represents a collection of <see cref="tbl_WorkspaceRow"/> objects.
	/// </summary>
	public class tbl_WorkspaceCollection : tbl_WorkspaceCollection_Base
	{
		/// <summary>
		/// The constructor is internal, so collections can only be created inside this assembly,
		/// each bound to one TfsVersionControl.
		/// </summary>
		internal tbl_WorkspaceCollection(TfsVersionControl db) : base(db) {}
	}
}
