namespace PelteMex.Data.IntegrationDB
{
	#region tbl_event_typeCollection Class
    /// <summary>
	/// This class inherits from the tbl_event_typeCollection_Base class.
    /// </summary>
	/// <remarks>
	/// Please add any features you want in this class.
	/// </remarks>
	public class tbl_event_typeCollection : tbl_event_typeCollection_Base
	{
		/// <summary>
		/// The internal constructor means only code in this assembly can create this collection.
		/// </summary>
		internal tbl_event_typeCollection(TfsIntegration db)
			: base(db)
		{
		}
	}
	#endregion
}
