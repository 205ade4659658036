/*
 * Holds one client event row as plain fields behind get/set properties and renders it as one line
 * of text. The creation time is paired with a null flag, so callers either assign Created_time or
 * check IsCreated_timeNull before reading it.
 */
using System;

namespace PelteMex.Data.IntegrationDB
{
	/// <summary>
	/// This is a class that represents a row in the 'dbo.tbl_client_event' table.
	/// </summary>
	[Serializable]
	public abstract class tbl_client_eventRow_Base
	{
		#region member variable list
		private int            _id;
		private string         _event;
		private string         _status;
		private string         _clientHostName;
		private DateTime       _created_time;
		/// <summary>
		/// Starts true, so a new row reads as having no creation time until one is assigned.
		/// </summary>
		private bool           _created_timeNull = true;
		#endregion

		#region constructors
		public tbl_client_eventRow_Base()
		{
		}
		#endregion

		#region public properties
		public int Id
		{
			get { return _id; }
			set { _id = value; }
		}

		public string Event
		{
			get { return _event; }
			set { _event = value; }
		}

		public string Status
		{
			get { return _status; }
			set { _status = value; }
		}

		public string ClientHostName
		{
			get { return _clientHostName; }
			set { _clientHostName = value; }
		}

		/// <summary>
		/// Exception: trying to get the value when it is null, or
		/// to set to null.
		/// </summary>
		public DateTime Created_time
		{
			get
			{
				if (IsCreated_timeNull)
				{
					throw new System.InvalidOperationException("Cannot get value because it is DBNull.");
				}
				return _created_time;
			}
			set
			{
				// Assigning a value clears the flag, so a single assignment makes the value
				// readable.
				_created_timeNull = false;
				_created_time = value;
			}
		}
		/// <summary>
		/// Setting this to false without assigning Created_time exposes default(DateTime); setting
		/// it to true hides the stored value without erasing it.
		/// </summary>
		public bool IsCreated_timeNull
		{
			get { return _created_timeNull; }
			set { _created_timeNull = value; }
		}
		#endregion

		#region public ToString method
		public override string ToString()
		{
			System.Text.StringBuilder objStrBld = new System.Text.StringBuilder(GetType().Name);
			objStrBld.Append(':');
			objStrBld.Append("  Id=");
			objStrBld.Append(Id);
			objStrBld.Append("  Event=");
			objStrBld.Append(Event);
			objStrBld.Append("  Status=");
			objStrBld.Append(Status);
			objStrBld.Append("  ClientHostName=");
			objStrBld.Append(ClientHostName);
			objStrBld.Append("  Created_time=");
			// The object cast gives both branches a common type, and checking the flag first keeps
			// ToString from hitting the getter's exception.
			objStrBld.Append((IsCreated_timeNull) ? "<NULL>" : (object) Created_time);
			return objStrBld.ToString();
		}
		#endregion
	}
}
