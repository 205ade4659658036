using System;

namespace PelteMex.Data.BuildDB
{
	/// <summary>
	/// A sample class.  You may delete this file to get rid
	/// of this class.
	/// 
	/// This file is here to make sure that your classes will not
	/// be erased when you regenerate your data layer.
	/// </summary>
	[Serializable]
	public class TestRunRow : TestRunRow_Base
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public TestRunRow()
		{
		}
	}
}
