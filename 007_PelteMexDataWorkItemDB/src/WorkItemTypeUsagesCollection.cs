namespace PelteMex.Data.WorkItemDB
{
	#region WorkItemTypeUsagesCollection Class

	/// <summary>
	/// Represents a collection of WorkItemTypeUsagesRow records.
	/// </summary>
	public class WorkItemTypeUsagesCollection : WorkItemTypeUsagesCollection_Base
	{
		#region Constructors

		/// <summary>
		/// Class constructor.
		/// </summary>
		/// <param name="db"></param>
		internal WorkItemTypeUsagesCollection(TfsWorkItemTracking db) : base(db) {}

		#endregion

	}

	#endregion

}
