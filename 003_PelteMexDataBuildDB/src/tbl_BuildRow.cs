using System;
using System.Data.SqlClient;

namespace PelteMex.Data.BuildDB
{
	/// <summary>
	/// Strongly-typed collection for the tbl_BuildRow class.
	/// </summary>
	[Serializable]
	public class tbl_BuildRow : tbl_BuildRow_Base
	{
		//There are no methods
		
		///<summary>
		/// Constructs a new instance of the <see cref="tbl_BuildRow"/> class.
		/// </summary>
		public tbl_BuildRow() {}
	}
}
