/*
 * Serializable data holder for a workspace id, an integer link type and a URL string, through
 * plain get/set properties with no validation or null tracking. ToString lists the three values.
 */
using System.Text;

namespace PelteMex.Data.CodeDB
{
	[System.Serializable]
	public abstract class tbl_WorkspaceLinkRow_Base
	{
		private int _workspaceId;
		private int _linkType;
		private string _url;

		public tbl_WorkspaceLinkRow_Base()
		{
		}

		public int WorkspaceId
		{ 
			get { return _workspaceId; }
			set { _workspaceId = value; }
		}

		public int LinkType
		{ 
			get { return _linkType; }
			set { _linkType = value; }
		}

		public string Url
		{ 
			get { return _url; }
			set { _url = value; }
		}

		/// <summary>
		/// The runtime type name comes first, so a derived class prints its own name. A null Url
		/// appends nothing after "Url=".
		/// </summary>
		public override string ToString()
		{
			StringBuilder builder = new StringBuilder(this.GetType().Name);
			builder.Append(':');

			builder.Append("  WorkspaceId="); builder.Append(WorkspaceId);
			builder.Append("  LinkType="); builder.Append(LinkType);
			builder.Append("  Url="); builder.Append(Url);

			return builder.ToString();
		}
	}
}
