using System;
using System.Text;

namespace PelteMex.Data.CodeDB
{
	/// <summary>
	/// Plain holder for a policy override linked to a change set. Like the other row bases, it is
	/// marked Serializable.
	/// </summary>
	[Serializable]
	public abstract class tbl_PolicyOverrideRow_Base
	{
		private int _changeSetId;

		private string _comment;


		public tbl_PolicyOverrideRow_Base()
		{
		}



		public int ChangeSetId
		{
			get { return _changeSetId; }
			set { _changeSetId = value; }
		}

		public string Comment
		{
			get { return _comment; }
			set { _comment = value; }
		}


		/// <summary>
		/// A null Comment shows as an empty value after "Comment=".
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder(GetType().Name);
			sb.Append(':');

			sb.Append("  ChangeSetId=");
			sb.Append(ChangeSetId);

			sb.Append("  Comment=");
			sb.Append(Comment);

			return sb.ToString();
		}
	}
}
