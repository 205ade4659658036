/*
 * Declares a serializable row type that adds nothing beyond its base constructor.
 */
namespace PelteMex.Data.CodeDB
{
	[System.Serializable()]
	public class tbl_PermissionNoInheritRow : tbl_PermissionNoInheritRow_Base
	{
		public tbl_PermissionNoInheritRow():base()
		{
		}
	}
}
