/*
 * Serializable holder for four integers of a revert-to row, with no checks on the values set.
 * ToString writes them all out on one line for display.
 */
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Text;

namespace PelteMex.Data.CodeDB
{
	#region tbl_RevertToRow

	[System.Serializable]
	public abstract class tbl_RevertToRow_Base 
	{
		#region Member Variables

		private int _workspaceId;
		private int _parentId;
		private int _itemId;
		private int _versionRevertTo;

		#endregion Member Variables

		public tbl_RevertToRow_Base()
		{
		}

		#region Public Properties

		public int WorkspaceId
		{
			set { _workspaceId = value; }
			get { return _workspaceId; }
		}

		public int ParentId
		{
			set { _parentId = value; }
			get { return _parentId; }
		}

		public int ItemId
		{
			set { _itemId = value; }
			get { return _itemId; }
		}

		public int VersionRevertTo
		{
			set { _versionRevertTo = value; }
			get { return _versionRevertTo; }
		}

		#endregion Public Properties

		/// <summary>
		/// Begins with the runtime type name, so a subclass shows its own, e.g. "Name:
		/// WorkspaceId=1  ParentId=2  ItemId=3  VersionRevertTo=4".
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder(GetType().Name);
			sb.Append(':');
			
			sb.Append("  WorkspaceId=");
			sb.Append(WorkspaceId);
			sb.Append("  ParentId=");
			sb.Append(ParentId);
			sb.Append("  ItemId=");
			sb.Append(ItemId);
			sb.Append("  VersionRevertTo=");
			sb.Append(VersionRevertTo);

			return sb.ToString();
		}
	}

	#endregion tbl_RevertToRow
}
