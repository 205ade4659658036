/*
 * Serializable, abstract holder for one working-folder record: six private fields behind get/set
 * properties that store values without checks, and a ToString that prints them all for display. No
 * field tracks null, so unset values read as their type defaults.
 */
using System;
using System.Text;

namespace PelteMex.Data.CodeDB
{
	[Serializable]
	public abstract class tbl_WorkingFolderRow_Base
	{
		private int _workspaceId;
		private string _serverItem;
		private string _localItem;
		private bool _mappingType;
		/// <summary>
		/// A new row holds DateTime.MinValue until this is set, since nothing marks the value as
		/// missing.
		/// </summary>
		private DateTime _creationDate;
		/// <summary>
		/// This is byte-typed, so Depth is limited to 0 through 255.
		/// </summary>
		private byte _depth;


		public tbl_WorkingFolderRow_Base()
		{
		}


		public int WorkspaceId
		{
			get { return _workspaceId; }
			set { _workspaceId = value; }
		}

		public string ServerItem
		{
			get { return _serverItem; }
			set { _serverItem = value; }
		}

		public string LocalItem
		{
			get { return _localItem; }
			set { _localItem = value; }
		}

		public bool MappingType
		{
			get { return _mappingType; }
			set { _mappingType = value; }
		}

		public DateTime CreationDate
		{
			get { return _creationDate; }
			set { _creationDate = value; }
		}

		public byte Depth
		{
			get { return _depth; }
			set { _depth = value; }
		}


		public override string ToString()
		{
			StringBuilder sb = new StringBuilder(GetType().Name);
			sb.Append(':');

			sb.Append("  WorkspaceId=");
			sb.Append(WorkspaceId);

			sb.Append("  ServerItem=");
			sb.Append(ServerItem);

			sb.Append("  LocalItem=");
			sb.Append(LocalItem);

			sb.Append("  MappingType=");
			sb.Append(MappingType);

			sb.Append("  CreationDate=");
			// Appended through DateTime's default ToString, so the text follows the current
			// culture's format.
			sb.Append(CreationDate);

			sb.Append("  Depth=");
			sb.Append(Depth);

			return sb.ToString();
		}
	}
}
