namespace PelteMex.Data.ManagementDB
{
	/// <summary>
	///  Enables access to the data in the Server_Status table.
	/// </summary>
	[System.Serializable()]
	public class Server_StatusRow : Server_StatusRow_Base
	{
		#region Instantiation

		/// <summary>
		///  Initializes a new instance of the <see cref="Server_StatusRow">Server_StatusRow</see> class.
		/// </summary>
		public Server_StatusRow() : base()
		{
		}

		#endregion
	}
}
