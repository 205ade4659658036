namespace PelteMex.Data.IntegrationDB
{
	/// <summary>
	/// Represents a strongly typed collection of tbl_notificationRow objects.
	/// </summary>
	public class tbl_notificationCollection : tbl_notificationCollection_Base
	{
		#region Constructors

		/// <summary>
		/// Only code in the same assembly can create instances, so callers obtain the collection
		/// through the owning TfsIntegration object.
		/// </summary>
		internal tbl_notificationCollection(TfsIntegration database) : base(database)
		{
		}
		
		#endregion

	}
}
