namespace PelteMex.Data.WorkItemDB
{
	#region LocalHighwatersCollection Class

	/// <summary>
	/// Represents a collection of LocalHighwatersRow records.
	/// </summary>
	public class LocalHighwatersCollection : LocalHighwatersCollection_Base
	{
		#region Constructors

		/// <summary>
		/// Class constructor.
		/// </summary>
		/// <param name="db"></param>
		internal LocalHighwatersCollection(TfsWorkItemTracking db) : base(db) {}

		#endregion

	}

	#endregion

}
