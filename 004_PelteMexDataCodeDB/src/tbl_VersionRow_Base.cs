/*
 * Serializable, abstract holder for one version record, with get/set properties over private
 * fields. Every property but FileId stores and returns its field as is. FileId is tracked by a
 * separate null flag, which starts set, is cleared by the FileId setter and can be set again
 * through IsFileIdNull. ToString lists every field and prints <NULL> for FileId while the flag is
 * set.
 */
using System;
using System.Text;

namespace PelteMex.Data.CodeDB
{
	[Serializable]
	public abstract class tbl_VersionRow_Base
	{
		private int _versionFrom;
		private int _versionTo;
		private int _itemId;
		private short _command;
		private string _parentPath;
		private string _childItem;
		private int _encoding;
		private int _deletionId;
		private int _fileId;
		/// <summary>
		/// Starts true, so a new row has no FileId until one is assigned.
		/// </summary>
		private bool _fileIdNull = true;
		private string _fullPath;


		public tbl_VersionRow_Base()
		{
		}


		public int VersionFrom
		{
			get { return _versionFrom; }
			set { _versionFrom = value; }
		}

		public int VersionTo
		{
			get { return _versionTo; }
			set { _versionTo = value; }
		}

		public int ItemId
		{
			get { return _itemId; }
			set { _itemId = value; }
		}

		public short Command
		{
			get { return _command; }
			set { _command = value; }
		}

		public string ParentPath
		{
			get { return _parentPath; }
			set { _parentPath = value; }
		}

		public string ChildItem
		{
			get { return _childItem; }
			set { _childItem = value; }
		}

		public int Encoding
		{
			get { return _encoding; }
			set { _encoding = value; }
		}

		public int DeletionId
		{
			get { return _deletionId; }
			set { _deletionId = value; }
		}

		public int FileId
		{
			get 
			{
				// Reading a null FileId throws instead of returning the default 0, so callers must
				// check IsFileIdNull first.
				if (IsFileIdNull)
					throw new System.InvalidOperationException("Cannot get value because it is DBNull.");
				return _fileId;
			}
			set
			{
				// Assigning any value, zero included, marks the field as not null.
				_fileIdNull = false;
				_fileId = value;
			}
		}

		public bool IsFileIdNull
		{
			get { return _fileIdNull; }
			// Setting this to true leaves _fileId unchanged, and the getter then throws again.
			// Setting it to false exposes whatever value was last stored, or 0 if none was.
			set { _fileIdNull = value; }
		}

		public string FullPath
		{
			get { return _fullPath; }
			set { _fullPath = value; }
		}


		public override string ToString()
		{
			StringBuilder sb = new StringBuilder(GetType().Name);
			sb.Append(':');

			sb.Append("  VersionFrom=");
			sb.Append(VersionFrom);

			sb.Append("  VersionTo=");
			sb.Append(VersionTo);

			sb.Append("  ItemId=");
			sb.Append(ItemId);

			sb.Append("  Command=");
			sb.Append(Command);

			sb.Append("  ParentPath=");
			sb.Append(ParentPath);

			sb.Append("  ChildItem=");
			sb.Append(ChildItem);

			sb.Append("  Encoding=");
			sb.Append(Encoding);

			sb.Append("  DeletionId=");
			sb.Append(DeletionId);

			sb.Append("  FileId=");
			// The flag is checked first because calling FileId while it is set would throw.
			sb.Append(IsFileIdNull ? "<NULL>" : FileId.ToString());

			sb.Append("  FullPath=");
			sb.Append(FullPath);

			return sb.ToString();
		}
	}
}
