namespace PelteMex.Data.ManagementDB
{
	/// <summary>
	///  Provides a strong-typed collection of WorkItemLayoutPropertiesRow objects.
	/// </summary>
	public class WorkItemLayoutPropertiesCollection : WorkItemLayoutPropertiesCollection_Base
	{
		#region Instantiation

		/// <summary>
		///  Entry point used to access typed collections of WorkItemLayoutPropertiesRow objects.
		/// </summary>
		/// <param name="db">
		///  A TFSDB object. Please see the remarks section for notes about the Database property.
		/// </param>
		/// <remarks>
		///  Use one of the Load methods to initialize the collection.
		/// </remarks>
		internal WorkItemLayoutPropertiesCollection( TFSDB db ) : base(db)
		{
		}
		#endregion
	}
}
