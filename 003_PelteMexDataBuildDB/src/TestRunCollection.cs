namespace PelteMex.Data.BuildDB
{
	/// <summary>
	/// A strongly-typed collection of TestRun instances.
	/// </summary>
	public  class TestRunCollection : TestRunCollection_Base
	{
			
		
		///<summary>
		/// Constructs a new instance of the <see cref="TestRunCollection"/> class.
		/// </summary>
		internal TestRunCollection(TfsBuild db) : base(db)
		{
		}
		

	}
}
