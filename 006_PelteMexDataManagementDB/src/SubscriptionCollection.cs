namespace PelteMex.Data.ManagementDB
{
	/// <summary>
	/// Class for <see cref="SubscriptionCollection"/> objects.
	/// </summary>	
	public class SubscriptionCollection : SubscriptionCollection_Base
	{
		/// <summary>
		/// Class constructor.
		/// </summary>
		internal SubscriptionCollection(TFSDB db) : base(db) {}
	}
}
