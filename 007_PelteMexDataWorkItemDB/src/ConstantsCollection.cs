namespace PelteMex.Data.WorkItemDB
{
	#region ConstantsCollection Class

	/// <summary>
	/// Represents a collection of ConstantsRow records.
	/// </summary>
	public class ConstantsCollection : ConstantsCollection_Base
	{
		#region Constructors

		/// <summary>
		/// Class constructor.
		/// </summary>
		/// <param name="db"></param>
		internal ConstantsCollection(TfsWorkItemTracking db) : base(db) {}

		#endregion

	}

	#endregion

}
