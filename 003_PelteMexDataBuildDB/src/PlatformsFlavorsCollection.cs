namespace PelteMex.Data.BuildDB
{
	/// <summary>
	/// The collection class for PlatformsFlavorsRow data type.
	/// </summary>
	public class PlatformsFlavorsCollection : PlatformsFlavorsCollection_Base
	{
		/// <summary>
		/// Copnstructs a new instance of corresponding collection with given database.
		/// </summary>
		/// <param name="db">The database to use.</param>
		internal PlatformsFlavorsCollection( TfsBuild db ) : base(db)
		{
		}
	} // END CLASS DEFINITION PlatformsFlavorsCollection
}
