namespace PelteMex.Data.ManagementDB
{
	/// <summary>
	/// Class for <see cref="Node_RelationshipCollection"/> objects.
	/// </summary>	
	public class Node_RelationshipCollection : Node_RelationshipCollection_Base
	{
		/// <summary>
		/// Class constructor.
		/// </summary>
		internal Node_RelationshipCollection(TFSDB db) : base(db) {}
	}
}
