namespace PelteMex.Data.IntegrationDB {
	using System;
	using System.Text;

	/// <summary>
	/// Data holder for one tbl_server_status row: a data type with the time it was last updated.
	/// </summary>
	[Serializable]
	public abstract class tbl_server_statusRow_Base
	{

		private string _data_type;
		private DateTime _last_updated;


		// constructor
		public tbl_server_statusRow_Base()
		{
		}


		// Data_type property
		public string Data_type
		{
			get
			{ 
				return _data_type;
			}

			set
			{ 
				_data_type = value;
			}
		}

		// Last_updated property
		public DateTime Last_updated
		{
			get
			{ 
				return _last_updated;
			}

			set
			{ 
				_last_updated = value;
			}
		}

		// method: ToString()
		// Returns a string representation of the data in this row
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder(this.GetType().Name);
			sb.Append(":");
			sb.Append("  Data_type=" + Data_type);
			// DateTime is formatted with the current culture's default format.
			sb.Append("  Last_updated=" + Last_updated);
			return sb.ToString();
		}

	}
}
