namespace PelteMex.Data.IntegrationDB
{
	#region tbl_client_eventCollection Class
    /// <summary>
	/// This class inherits from the tbl_client_eventCollection_Base class.
    /// </summary>
	/// <remarks>
	/// Please add any features you want in this class.
	/// </remarks>
	public class tbl_client_eventCollection : tbl_client_eventCollection_Base
	{
		/// <summary>
		/// The internal constructor means only code in this assembly can create this collection.
		/// </summary>
		internal tbl_client_eventCollection(TfsIntegration db)
			: base(db)
		{
		}
	}
	#endregion
}
