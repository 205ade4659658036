/*
 * Holds one group record: sid, special type, display name, description, last update time and pid,
 * as properties over private fields. Last_update is the only nullable value. A separate flag, true
 * until a date is assigned, marks it as null, and reading Last_update while the flag is set throws
 * InvalidOperationException. ToString prints <NULL> in that case instead of reading the date.
 */
using System;
using System.Text;
using PelteMex.Data.IntegrationDB;

namespace PelteMex.Data.IntegrationDB
{
	#region tbl_gss_groupsRow_Base

	[Serializable]
	public abstract class tbl_gss_groupsRow_Base
	{
	#region Constructors

		public tbl_gss_groupsRow_Base()
		{
		}

	#endregion
	#region Properties

		public string Sid
		{
			get { return _sid; }
			set { _sid = value; }
		}
		public int Special_type
		{
			get { return _special_type; }
			set { _special_type = value; }
		}
		public string Display_name
		{
			get { return _display_name; }
			set { _display_name = value; }
		}
		public string Description
		{
			get { return _description; }
			set { _description = value; }
		}
		public DateTime Last_update
		{
			get
			{
				if(IsLast_updateNull)
					throw new System.InvalidOperationException("Cannot get value because it is DBNull.");
				return _last_update;
			}
			set
			{
				_last_updateNull = false;
				_last_update = value;
			}
		}
		/// <summary>
		/// Setting this to true makes Last_update read as null again without clearing the stored
		/// date. Setting it to false exposes whatever date was last stored, which is
		/// DateTime.MinValue if none was.
		/// </summary>
		public bool IsLast_updateNull
		{
			get { return _last_updateNull; }
			set { _last_updateNull = value; }
		}
		public int Pid
		{
			get { return _pid; }
			set { _pid = value; }
		}

	#endregion

	#region ToString()

	public override string ToString()
	{
		StringBuilder data = new StringBuilder(GetType().Name);
		data.Append(':');
					data.Append("  Sid=");		data.Append(Sid);
					data.Append("  Special_type=");	data.Append(Special_type);
					data.Append("  Display_name=");	data.Append(Display_name);
					data.Append("  Description=");	data.Append(Description);
					data.Append("  Last_update=");	data.Append(IsLast_updateNull ? "<NULL>" : ((object) Last_update).ToString());
					data.Append("  Pid=");		data.Append(Pid);
	
		return data.ToString();
	}
	#endregion


		#region Private Members

		private string _sid;
		private int _special_type;
		private string _display_name;
		private string _description;
		private DateTime _last_update;
		private bool _last_updateNull = true;
		private int _pid;

		#endregion

	} // tbl_gss_groupsRow_Base


	#endregion
} // end namespace
