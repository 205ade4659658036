using System;
using System.Data.SqlClient;

namespace PelteMex.Data.BuildDB
{
	/// <summary>
	/// Strongly-typed collection for the RunStateRow class.
	/// </summary>
	[Serializable]
	public class RunStateRow : RunStateRow_Base
	{
		//There are no methods
		
		///<summary>
		/// Constructs a new instance of the <see cref="RunStateRow"/> class.
		/// </summary>
		public RunStateRow() {}
	}
}
