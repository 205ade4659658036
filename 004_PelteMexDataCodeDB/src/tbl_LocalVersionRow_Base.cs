/*
 * Serializable data holder for one record made of a workspace id, an item id, a starting version
 * number and three local path strings. Every value is exposed through a plain get/set property
 * with no validation or null tracking, so unset ints read as 0 and unset strings as null. ToString
 * lists all six values on one line.
 */
using System;
using System.Text;

namespace PelteMex.Data.CodeDB
{
	[Serializable]
	public abstract class tbl_LocalVersionRow_Base
	{
		private int _workspaceId;
		private int _itemId;
		private int _versionFrom;
		private string _localParentPath;
		private string _localChildItem;
		private string _localItem;

		public tbl_LocalVersionRow_Base()
		{
		}

		public int WorkspaceId
		{ 
			get { return _workspaceId; }
			set { _workspaceId = value; }
		}

		public int ItemId
		{ 
			get { return _itemId; }
			set { _itemId = value; }
		}

		public int VersionFrom
		{ 
			get { return _versionFrom; }
			set { _versionFrom = value; }
		}

		public string LocalParentPath
		{ 
			get { return _localParentPath; }
			set { _localParentPath = value; }
		}

		public string LocalChildItem
		{ 
			get { return _localChildItem; }
			set { _localChildItem = value; }
		}

		public string LocalItem
		{ 
			get { return _localItem; }
			set { _localItem = value; }
		}

		/// <summary>
		/// Starts from the runtime type name, so a derived row prints its own class name, e.g.
		/// "tbl_LocalVersionRow:  WorkspaceId=3  ItemId=10 ...". A null path string appends
		/// nothing, leaving the value after "=" empty.
		/// </summary>
		public override string ToString()
		{
			StringBuilder builder = new StringBuilder(this.GetType().Name);
			builder.Append(':');

			builder.Append("  WorkspaceId="); builder.Append(WorkspaceId);
			builder.Append("  ItemId="); builder.Append(ItemId);
			builder.Append("  VersionFrom="); builder.Append(VersionFrom);
			builder.Append("  LocalParentPath="); builder.Append(LocalParentPath);
			builder.Append("  LocalChildItem="); builder.Append(LocalChildItem);
			builder.Append("  LocalItem="); builder.Append(LocalItem);

			return builder.ToString();
		}
	}
}
