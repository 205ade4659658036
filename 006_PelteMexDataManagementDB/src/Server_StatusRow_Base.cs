/*
 * Holds one record of the Server_Status table as three plain fields behind get/set properties with
 * no validation. A new instance has a null Data_type, DateTime.MinValue for Last_updated and zero
 * for TransactionID until each is assigned.
 */
namespace PelteMex.Data.ManagementDB
{
	/// <summary>
	///  Enables access to the data in the Server_Status table.
	/// </summary>
	[System.Serializable]
	public abstract class Server_StatusRow_Base
	{
		#region Class Members

		private string _data_type;
		private System.DateTime _last_updated;
		private int _transactionID;

		#endregion

		#region Instantiation

		/// <summary>
		///  Initializes a new instance of the <see cref="Server_StatusRow_Base">Server_StatusRow_Base</see> class.
		/// </summary>
		public Server_StatusRow_Base()
		{
		}

		#endregion

		#region Public Properties

		public string Data_type
		{
			get { return _data_type; }
			set { _data_type = value; }
		}

		public System.DateTime Last_updated
		{
			get { return _last_updated; }
			set { _last_updated = value; }
		}

		public int TransactionID
		{
			get { return _transactionID; }
			set { _transactionID = value; }
		}

		/// <summary>
		/// Starts with the runtime type name, so a Server_StatusRow prints its own class name
		/// rather than the base name; a null Data_type appends nothing after its label.
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder s = new System.Text.StringBuilder( GetType().Name );
			s.Append( ':' );
			s.Append( "  Data_type=" ).Append( Data_type );
			s.Append( "  Last_updated=" ).Append( Last_updated );
			s.Append( "  TransactionID=" ).Append( TransactionID );
			return s.ToString();
		}
		#endregion
	}
}
