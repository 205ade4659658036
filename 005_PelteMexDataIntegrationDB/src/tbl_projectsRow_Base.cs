using System;
using System.Text;

namespace PelteMex.Data.IntegrationDB
{
	/// Object representation of the 'tbl_projects' table.<br />
	//-----------------------------
	[Serializable]
	public abstract class tbl_projectsRow_Base
	{
		//-----------------------------
		/// Constructor
		//-----------------------------
		public tbl_projectsRow_Base()
		{
		}

		/// Wrapper property for the <see cref="Project_id"/> property.
		//-----------------------------
		public Guid Project_id
		{
			get { return _project_id; }
			set { _project_id = value; }
		}
		//-----------------------------
		/// Wrapper property for the <see cref="Project_name"/> property.
		//-----------------------------
		public string Project_name
		{
			get { return _project_name; }
			set { _project_name = value; }
		}
		//-----------------------------
		/// Wrapper property for the <see cref="State"/> property.
		//-----------------------------
		public string State
		{
			get { return _state; }
			set { _state = value; }
		}
		//-----------------------------
		/// Wrapper property for the <see cref="Last_update"/> property.
		//-----------------------------
		public DateTime Last_update
		{
			// Reading the value while the null flag is set throws instead of returning
			// DateTime.MinValue.
			get
			{
				if (IsLast_updateNull)
				{
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				}

				return _last_update;
			}
			set
			{
				// Setting a value clears the null flag, so the property reads back without
				// throwing.
				_last_updateNull = false;
				_last_update = value;
			}
		}
		//-----------------------------
		public bool IsLast_updateNull
		{
			// The setter allows a caller to mark the field null again without changing the stored
			// date.
			get { return _last_updateNull; }
			set { _last_updateNull = value; }
		}

		//-----------------------------
		public override string ToString()
		{
		    StringBuilder sb = new StringBuilder(GetType().Name); // don't include namespace if we can avoid it
		    sb.Append(':');
			
			sb.Append("  Project_id=");
			sb.Append(Project_id);
			sb.Append("  Project_name=");
			sb.Append(Project_name);
			sb.Append("  State=");
			sb.Append(State);
			sb.Append("  Last_update=");
			// The null case is checked first, since reading Last_update while it is null would
			// throw inside ToString.
			sb.Append(IsLast_updateNull ? "<NULL>" : (object) Last_update);
		    return sb.ToString();
		}


		//-----------------------------
		// Instance variables
		//-----------------------------
		private Guid _project_id;
		private string _project_name;
		private string _state;
		private DateTime _last_update;
		/// <summary>
		/// Starts out true, so a new row counts as null until a date is set.
		/// </summary>
		private bool _last_updateNull = true;
	}
}
