/*
 * Declares a serializable row type that only calls its base constructor.
 */
namespace PelteMex.Data.CodeDB
{
	[System.Serializable()]
	public class tbl_WorkspaceLinkRow : tbl_WorkspaceLinkRow_Base
	{
		public tbl_WorkspaceLinkRow():base()
		{
		}
	}
}
