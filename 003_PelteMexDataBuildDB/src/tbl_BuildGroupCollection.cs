/*
 * Makes the inherited tbl_BuildGroup table accessor concrete, constructible only inside this
 * assembly.
 */
using System.Data.SqlClient;

namespace PelteMex.Data.BuildDB
{
	public class tbl_BuildGroupCollection : tbl_BuildGroupCollection_Base
    {
		#region Constructors
		internal tbl_BuildGroupCollection(TfsBuild db) : base(db)
		{
		}
		#endregion
	}
}
