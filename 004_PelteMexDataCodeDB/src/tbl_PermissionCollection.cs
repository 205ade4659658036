namespace PelteMex.Data.CodeDB
{
	/// <summary>
	/// Concrete collection class whose internal constructor lets only this assembly build it around
	/// a TfsVersionControl object.
	/// </summary>
	public class tbl_PermissionCollection : tbl_PermissionCollection_Base
	{
		internal tbl_PermissionCollection(TfsVersionControl db) : base(db)
		{
		}
	}
}
