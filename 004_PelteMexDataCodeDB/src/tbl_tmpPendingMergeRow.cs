/*
 * Declares a serializable row type that only forwards construction to its base class.
 */
namespace PelteMex.Data.CodeDB
{
	[System.Serializable()]
	public class tbl_tmpPendingMergeRow : tbl_tmpPendingMergeRow_Base
	{
		public tbl_tmpPendingMergeRow():base()
		{
		}
	}
}
