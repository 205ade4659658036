namespace PelteMex.Data.BuildDB
{
	/// <summary>
	/// A strongly-typed collection of tbl_BuildInformationField instances.
	/// </summary>
	public  class tbl_BuildInformationFieldCollection : tbl_BuildInformationFieldCollection_Base
	{
			
		
		///<summary>
		/// Constructs a new instance of the <see cref="tbl_BuildInformationFieldCollection"/> class.
		/// </summary>
		internal tbl_BuildInformationFieldCollection(TfsBuild db) : base(db)
		{
		}
		

	}
}
