namespace PelteMex.Data.BuildDB
{
	/// <summary>
	/// A strongly-typed collection of RunUpdate instances.
	/// </summary>
	public  class RunUpdateCollection : RunUpdateCollection_Base
	{
			
		
		///<summary>
		/// Constructs a new instance of the <see cref="RunUpdateCollection"/> class.
		/// </summary>
		internal RunUpdateCollection(TfsBuild db) : base(db)
		{
		}
		

	}
}
