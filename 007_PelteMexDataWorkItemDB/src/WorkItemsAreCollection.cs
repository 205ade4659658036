namespace PelteMex.Data.WorkItemDB
{
	/// <summary>
	/// This is a sample Table Module that can be customized by the developers. 
	/// A table module does much more than add constructor to table collection base class,
	/// you can use it to override any of the base class methods to extend functionality. 
	/// You could add properties, methods or override existing properties, methods.
	/// Please keep in mind that business rules in data layer (data integrity, validation, etc) 
	/// are part of application logic and NOT user interface logic.
	/// </summary>
	public class WorkItemsAreCollection : WorkItemsAreCollection_Base
	{
		/// <summary>
		/// Class constructor.
		/// </summary>
		/// <remarks>Do not delete!</remarks>
		/// <param name="db">Reference to the containing database object.</param>
		internal WorkItemsAreCollection(TfsWorkItemTracking db): base(db)
		{
		}
	}
}
