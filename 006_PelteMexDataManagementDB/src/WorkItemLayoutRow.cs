namespace PelteMex.Data.ManagementDB
{
	/// <summary>
	///  Enables access to the data in the WorkItemLayout table.
	/// </summary>
	[System.Serializable()]
	public class WorkItemLayoutRow : WorkItemLayoutRow_Base
	{
		#region Instantiation

		/// <summary>
		///  Initializes a new instance of the <see cref="WorkItemLayoutRow">WorkItemLayoutRow</see> class.
		/// </summary>
		public WorkItemLayoutRow() : base()
		{
		}

		#endregion
	}
}
