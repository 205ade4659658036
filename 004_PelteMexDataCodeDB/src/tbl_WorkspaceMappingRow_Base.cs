/*
 * Serializable data holder for one record made of a workspace id, seven strings and a byte depth.
 * The strings are four start/end values for parent and child, a server item, a local item and a
 * type. The values are plain get/set properties with no validation or null tracking, so unset
 * strings read as null and unset numbers as 0. ToString lists all nine values on one line.
 */
using System;
using System.Text;

namespace PelteMex.Data.CodeDB
{
	[Serializable]
	public abstract class tbl_WorkspaceMappingRow_Base
	{
		private int _workspaceId;
		private string _parentStart;
		private string _childStart;
		private string _parentEnd;
		private string _childEnd;
		private string _sourceServerItem;
		private string _localItem;
		/// <summary>
		/// Type is kept as free text; nothing here limits which strings it may hold.
		/// </summary>
		private string _type;
		/// <summary>
		/// Stored as a byte, so Depth only holds values from 0 to 255.
		/// </summary>
		private byte _depth;

		public tbl_WorkspaceMappingRow_Base()
		{
		}

		public int WorkspaceId
		{ 
			get { return _workspaceId; }
			set { _workspaceId = value; }
		}

		public string ParentStart
		{ 
			get { return _parentStart; }
			set { _parentStart = value; }
		}

		public string ChildStart
		{ 
			get { return _childStart; }
			set { _childStart = value; }
		}

		public string ParentEnd
		{ 
			get { return _parentEnd; }
			set { _parentEnd = value; }
		}

		public string ChildEnd
		{ 
			get { return _childEnd; }
			set { _childEnd = value; }
		}

		public string SourceServerItem
		{ 
			get { return _sourceServerItem; }
			set { _sourceServerItem = value; }
		}

		public string LocalItem
		{ 
			get { return _localItem; }
			set { _localItem = value; }
		}

		public string Type
		{ 
			get { return _type; }
			set { _type = value; }
		}

		public byte Depth
		{ 
			get { return _depth; }
			set { _depth = value; }
		}

		/// <summary>
		/// Starts from the runtime type name, so a derived row prints its own class name. Null
		/// strings append nothing, leaving their "=" empty. Depth is printed as a number.
		/// </summary>
		public override string ToString()
		{
			StringBuilder builder = new StringBuilder(this.GetType().Name);
			builder.Append(':');

			builder.Append("  WorkspaceId="); builder.Append(WorkspaceId);
			builder.Append("  ParentStart="); builder.Append(ParentStart);
			builder.Append("  ChildStart="); builder.Append(ChildStart);
			builder.Append("  ParentEnd="); builder.Append(ParentEnd);
			builder.Append("  ChildEnd="); builder.Append(ChildEnd);
			builder.Append("  SourceServerItem="); builder.Append(SourceServerItem);
			builder.Append("  LocalItem="); builder.Append(LocalItem);
			builder.Append("  Type="); builder.Append(Type);
			builder.Append("  Depth="); builder.Append(Depth);

			return builder.ToString();
		}
	}
}
