using System;
using System.Data.SqlClient;

namespace PelteMex.Data.BuildDB
{
	/// <summary>
	/// Strongly-typed collection for the RunUpdateRow class.
	/// </summary>
	[Serializable]
	public class RunUpdateRow : RunUpdateRow_Base
	{
		//There are no methods
		
		///<summary>
		/// Constructs a new instance of the <see cref="RunUpdateRow"/> class.
		/// </summary>
		public RunUpdateRow() {}
	}
}
