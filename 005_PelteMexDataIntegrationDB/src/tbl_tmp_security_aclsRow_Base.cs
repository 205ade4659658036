/*
 * Carries one record's values in plain fields. Only Change is nullable; its null state lives in a
 * separate flag that starts true, is cleared by the setter and makes the getter throw while it is
 * set.
 */
using System;
using System.Text;
using System.Data.Common;

namespace PelteMex.Data.IntegrationDB
{
	/// <summary>
	/// Base class for the tbl_tmp_security_aclsRow business object.
	/// </summary>
	[Serializable()]
	public abstract class tbl_tmp_security_aclsRow_Base
	{
		private int _spId;
		private string _action_id;
		private string _sid;
		private bool _deny;
		private int _change;
		private bool _changeNull = true;

		#region Constructors

		public tbl_tmp_security_aclsRow_Base()
		{
		}

		#endregion

		#region Public Properties

		public int SpId
		{
			get { return _spId; }
			set { _spId = value; }
		}

		public string Action_id
		{
			get { return _action_id; }
			set { _action_id = value; }
		}

		public string Sid
		{
			get { return _sid; }
			set { _sid = value; }
		}

		public bool Deny
		{
			get { return _deny; }
			set { _deny = value; }
		}

		public int Change
		{
			get
			{
				if (this.IsChangeNull)
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				return _change;
			}
			set
			{
				// Assigning any value, including 0, marks Change as present.
				_changeNull = false;
				_change = value;
			}
		}

		public bool IsChangeNull
		{
			get { return _changeNull; }
			// Setting true marks Change null again; the old number stays in the field but can no
			// longer be read through the getter.
			set { _changeNull = value; }
		}

		#endregion

		public override string ToString()
		{
			StringBuilder stringBuilder = new StringBuilder(this.GetType().Name);
			stringBuilder.Append(':');
			stringBuilder.Append("  SpId=").Append(SpId);
			stringBuilder.Append("  Action_id=").Append(Action_id);
			stringBuilder.Append("  Sid=").Append(Sid);
			stringBuilder.Append("  Deny=").Append(Deny);
			// A null Change prints as <NULL>, and Deny, a plain bool, prints as True or False.
			stringBuilder.Append("  Change=").Append(IsChangeNull ? (object) "<NULL>" : Change);
			return stringBuilder.ToString();
		}
	}
}
