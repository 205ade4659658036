namespace PelteMex.Data.WorkItemDB
{
	#region BackendsCollection Class

	/// <summary>
	/// Represents a collection of <see cref="BackendsRow"/> objects.
	/// </summary>
	public class BackendsCollection : BackendsCollection_Base
	{
		#region Constructors
		/// <summary>
		/// This will initialize a new <see cref="BackendsCollection"/> instance with the specified
		/// <see cref="TfsWorkItemTracking"/>.
		/// </summary>
		/// <param name="db">
		/// An instance of <see cref="TfsWorkItemTracking"/> that will be used to communicate
		/// back to the database.
		/// </param>
		internal BackendsCollection(TfsWorkItemTracking db) : base(db) {}
		#endregion
	}
	#endregion
}
