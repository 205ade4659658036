namespace PelteMex.Data.WorkItemDB
{
	/// <summary>
	/// Represents a collection of <see cref="PersonsRow"/> objects.
	/// </summary>
	public class PersonsCollection : PersonsCollection_Base
	{
        /// <summary>
        /// Instances are created only from inside this assembly, with a database object passed in.
        /// </summary>
        internal PersonsCollection(TfsWorkItemTracking db) : base(db) { }
	}
}
