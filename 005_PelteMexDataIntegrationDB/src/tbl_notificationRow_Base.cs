/*
 * Carries one tbl_notification record as six fields behind plain get/set properties that do no
 * validation or change tracking, and ToString flattens them into one labelled line.
 */
#pragma warning disable 1591

namespace PelteMex.Data.IntegrationDB
{
	using System;
	using System.Text;

	/// <summary>
	///		Base class for a row of the tbl_notification table.
	/// </summary>
	[Serializable]	
	public abstract class tbl_notificationRow_Base
	{
		private int _id;

		private int _bis_event;

		private int _subscription;

		private string _status;

		private int _phase;

		private int _retry_count;

		public tbl_notificationRow_Base()
		{
		}

		public int Id
		{
			get { return _id; }
			set { _id = value; }
		}

		public int Bis_event
		{
			get { return _bis_event; }
			set { _bis_event = value; }
		}

		public int Subscription
		{
			get { return _subscription; }
			set { _subscription = value; }
		}

		public string Status
		{
			get { return _status; }
			set { _status = value; }
		}

		public int Phase
		{
			get { return _phase; }
			set { _phase = value; }
		}

		public int Retry_count
		{
			get { return _retry_count; }
			set { _retry_count = value; }
		}

		public override string ToString()
		{
			// The text starts with the runtime type name, so a tbl_notificationRow prints as
			// "tbl_notificationRow:  Id=5  Bis_event=..." rather than under the base class name.
			System.Text.StringBuilder sb = new System.Text.StringBuilder(this.GetType().Name);
            sb.Append(':');
            sb.Append("  Id=");
			sb.Append(this.Id);
			sb.Append("  Bis_event=");
			sb.Append(this.Bis_event);
			sb.Append("  Subscription=");
			sb.Append(this.Subscription);
			sb.Append("  Status=");
			// Appending a null Status adds nothing, so an unset status shows as an empty value
			// after "Status=".
			sb.Append(this.Status);
			sb.Append("  Phase=");
			sb.Append(this.Phase);
			sb.Append("  Retry_count=");
			sb.Append(this.Retry_count);
			return sb.ToString();
		}
	}
}
