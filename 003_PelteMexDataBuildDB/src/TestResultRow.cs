using System;
using System.Data.SqlClient;

namespace PelteMex.Data.BuildDB
{
	/// <summary>
	/// Strongly-typed collection for the TestResultRow class.
	/// </summary>
	[Serializable]
	public class TestResultRow : TestResultRow_Base
	{
		//There are no methods
		
		///<summary>
		/// Constructs a new instance of the <see cref="TestResultRow"/> class.
		/// </summary>
		public TestResultRow() {}
	}
}
