/*
 * Concrete form of the base class, constructible only within its own assembly.
 */
namespace PelteMex.Data.BuildDB
{
	public class tbl_BuildAgentCollection : tbl_BuildAgentCollection_Base
	{
		internal tbl_BuildAgentCollection(TfsBuild db) : base(db)
		{
		}
	}
}
