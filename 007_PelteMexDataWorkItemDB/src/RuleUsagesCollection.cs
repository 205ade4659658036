namespace PelteMex.Data.WorkItemDB
{
	/// <summary>
	///		This is the concrete implementation of <see cref="RuleUsagesCollection_Base"/>.
	/// </summary>
	public class RuleUsagesCollection : RuleUsagesCollection_Base
	{
		#region Constructor (1)

		/// <summary>
		///		Create a new instance of RuleUsagesCollection.
		///	</summary>
		/// <param name="db">
		///		The database instance to associate this instance with.
		/// </param>
		internal RuleUsagesCollection(TfsWorkItemTracking db) : base(db)
		{
		}

		#endregion
	}
}
