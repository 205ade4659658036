/*
 * Declares a serializable row type that only chains to its base class's parameterless constructor.
 */
namespace PelteMex.Data.CodeDB
{
	[System.Serializable()]
	public class tbl_CounterRow : tbl_CounterRow_Base
	{
		public tbl_CounterRow():base()
		{
		}
    }
}
