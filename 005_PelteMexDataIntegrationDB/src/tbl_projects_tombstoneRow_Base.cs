/*
 * Holds one tombstone row as a project Guid, the deleting user and the deletion time, each a plain
 * get/set property with no checks, and renders them as one line.
 */
using System;

namespace PelteMex.Data.IntegrationDB
{
	/// <summary>
	/// This is a class that represents a row in the 'dbo.tbl_projects_tombstone' table.
	/// </summary>
	[Serializable]
	public abstract class tbl_projects_tombstoneRow_Base
	{
		#region member variable list
		private Guid     _project_id;
		private string   _deleted_user;
		private DateTime _deleted_time;
		#endregion

		#region constructors
		public tbl_projects_tombstoneRow_Base()
		{
		}
		#endregion

		#region public properties
		public Guid Project_id
		{
			get { return _project_id; }
			set { _project_id = value; }
		}

		public string Deleted_user
		{
			get { return _deleted_user; }
			set { _deleted_user = value; }
		}

		/// <summary>
		/// No null flag guards this value, so a row whose time was never assigned reads as
		/// default(DateTime).
		/// </summary>
		public DateTime Deleted_time
		{
			get { return _deleted_time; }
			set { _deleted_time = value; }
		}
		#endregion

		#region public ToString method
		public override string ToString()
		{
			System.Text.StringBuilder objStrBld = new System.Text.StringBuilder(GetType().Name);
			objStrBld.Append(':');
			objStrBld.Append("  Project_id=");
			objStrBld.Append(Project_id);
			objStrBld.Append("  Deleted_user=");
			// A null Deleted_user appends nothing, leaving the label followed by an empty value.
			objStrBld.Append(Deleted_user);
			objStrBld.Append("  Deleted_time=");
			objStrBld.Append(Deleted_time);
			return objStrBld.ToString();
		}
		#endregion
	}
}
