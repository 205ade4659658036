/*
 * Declares a serializable row type whose constructor only calls its base constructor.
 */
namespace PelteMex.Data.CodeDB
{
	[System.Serializable()]
	public class tbl_LabelRow : tbl_LabelRow_Base
	{
		public tbl_LabelRow():base()
		{
		}
	}
}
