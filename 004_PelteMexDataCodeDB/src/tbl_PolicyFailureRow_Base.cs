/*
 * Serializable data holder pairing a change set id with a policy name and a message string,
 * through plain get/set properties with no validation. ToString lists the three values.
 */
using System.Text;

namespace PelteMex.Data.CodeDB
{
	[System.Serializable]
	public abstract class tbl_PolicyFailureRow_Base
	{
		private int _changeSetId;
		private string _policyName;
		private string _message;

		public tbl_PolicyFailureRow_Base()
		{
		}

		public int ChangeSetId
		{ 
			get { return _changeSetId; }
			set { _changeSetId = value; }
		}

		public string PolicyName
		{ 
			get { return _policyName; }
			set { _policyName = value; }
		}

		public string Message
		{ 
			get { return _message; }
			set { _message = value; }
		}

		/// <summary>
		/// Uses the runtime type name as a prefix, e.g. "tbl_PolicyFailureRow:  ChangeSetId=5 ...".
		/// Null strings append as empty text.
		/// </summary>
		public override string ToString()
		{
			StringBuilder builder = new StringBuilder(this.GetType().Name);
			builder.Append(':');

			builder.Append("  ChangeSetId="); builder.Append(ChangeSetId);
			builder.Append("  PolicyName="); builder.Append(PolicyName);
			builder.Append("  Message="); builder.Append(Message);

			return builder.ToString();
		}
	}
}
