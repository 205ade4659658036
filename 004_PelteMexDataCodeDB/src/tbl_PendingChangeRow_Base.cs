/*
 * Holds one tbl_PendingChange record as settable properties. The ids, server paths, command,
 * creation date, item type, encoding and IsPushed are plain values. LockStatus, FileId,
 * BranchFromId, BranchFromVersion and TempFileId are nullable: each pairs a value with a flag that
 * starts true, and the value setter clears the flag while the getter throws
 * InvalidOperationException as long as it is set. ToString prints every value property in
 * declaration order and substitutes <NULL> for flagged columns, so it does not throw on null
 * columns.
 */
using System;

namespace PelteMex.Data.CodeDB {
	/// <summary>
	/// Represents a record of the 'tbl_PendingChange' table.
	/// </summary>
	[Serializable]
	public abstract class tbl_PendingChangeRow_Base {

		/// <summary>
		/// Constructs a new instance.
		/// </summary>
		public tbl_PendingChangeRow_Base () {
		} //tbl_PendingChangeRow

		#region Members

		private int _pendingChangeId;
		public int PendingChangeId {
			get { return _pendingChangeId; }
			set { _pendingChangeId = value; }
		} //PendingChangeId

		private int _workspaceId;
		public int WorkspaceId {
			get { return _workspaceId; }
			set { _workspaceId = value; }
		} //WorkspaceId

		private string _targetParentPath;
		public string TargetParentPath {
			get { return _targetParentPath; }
			set { _targetParentPath = value; }
		} //TargetParentPath

		private string _targetChildItem;
		public string TargetChildItem {
			get { return _targetChildItem; }
			set { _targetChildItem = value; }
		} //TargetChildItem

		private string _targetServerItem;
		public string TargetServerItem {
			get { return _targetServerItem; }
			set { _targetServerItem = value; }
		} //TargetServerItem

		private int _itemId;
		public int ItemId {
			get { return _itemId; }
			set { _itemId = value; }
		} //ItemId

		/// <summary>
		/// Unlike the same-named column on the annotation and file rows, VersionFrom here has no
		/// null flag: it reads 0 until assigned, and ToString appends it directly.
		/// </summary>
		private int _versionFrom;
		public int VersionFrom {
			get { return _versionFrom; }
			set { _versionFrom = value; }
		} //VersionFrom

		private int _pendingCommand;
		public int PendingCommand {
			get { return _pendingCommand; }
			set { _pendingCommand = value; }
		} //PendingCommand

		private System.DateTime _creationDate;
		public System.DateTime CreationDate {
			get { return _creationDate; }
			set { _creationDate = value; }
		} //CreationDate

		private byte _itemType;
		public byte ItemType {
			get { return _itemType; }
			set { _itemType = value; }
		} //ItemType

		private int _encoding;
		public int Encoding {
			get { return _encoding; }
			set { _encoding = value; }
		} //Encoding

		/// <summary>
		/// Starts true so that LockStatus reads as null until assigned; FileId, BranchFromId,
		/// BranchFromVersion and TempFileId below follow the same pattern.
		/// </summary>
		private bool _lockStatusNull = true;
		private byte _lockStatus;
		public byte LockStatus {
			get {
				if (IsLockStatusNull)
					throw new InvalidOperationException("Cannot get value because it is DBNull.");

				return _lockStatus;
			}
			set {
				_lockStatusNull = false;
				_lockStatus = value;
			}
		} //LockStatus

		/// <summary>
		/// Assigning true restores the null state without zeroing _lockStatus, so a later false
		/// brings back the last value set, or 0 if none was.
		/// </summary>
		public bool IsLockStatusNull {
			get { return _lockStatusNull; }
			set { _lockStatusNull = value; }
		} //IsLockStatusNull

		private bool _fileIdNull = true;
		private int _fileId;
		public int FileId {
			get {
				if (IsFileIdNull)
					throw new InvalidOperationException("Cannot get value because it is DBNull.");

				return _fileId;
			}
			set {
				_fileIdNull = false;
				_fileId = value;
			}
		} //FileId

		public bool IsFileIdNull {
			get { return _fileIdNull; }
			set { _fileIdNull = value; }
		} //IsFileIdNull

		/// <summary>
		/// BranchFromId and BranchFromVersion have separate flags, so one can be set while the
		/// other still throws when read; code reading both has to check each flag.
		/// </summary>
		private bool _branchFromIdNull = true;
		private int _branchFromId;
		public int BranchFromId {
			get {
				if (IsBranchFromIdNull)
					throw new InvalidOperationException("Cannot get value because it is DBNull.");

				return _branchFromId;
			}
			set {
				_branchFromIdNull = false;
				_branchFromId = value;
			}
		} //BranchFromId

		public bool IsBranchFromIdNull {
			get { return _branchFromIdNull; }
			set { _branchFromIdNull = value; }
		} //IsBranchFromIdNull

		private bool _branchFromVersionNull = true;
		private int _branchFromVersion;
		public int BranchFromVersion {
			get {
				if (IsBranchFromVersionNull)
					throw new InvalidOperationException("Cannot get value because it is DBNull.");

				return _branchFromVersion;
			}
			set {
				_branchFromVersionNull = false;
				_branchFromVersion = value;
			}
		} //BranchFromVersion

		public bool IsBranchFromVersionNull {
			get { return _branchFromVersionNull; }
			set { _branchFromVersionNull = value; }
		} //IsBranchFromVersionNull

		private bool _tempFileIdNull = true;
		private int _tempFileId;
		public int TempFileId {
			get {
				if (IsTempFileIdNull)
					throw new InvalidOperationException("Cannot get value because it is DBNull.");

				return _tempFileId;
			}
			set {
				_tempFileIdNull = false;
				_tempFileId = value;
			}
		} //TempFileId

		public bool IsTempFileIdNull {
			get { return _tempFileIdNull; }
			set { _tempFileIdNull = value; }
		} //IsTempFileIdNull

		private string _committedServerItem;
		public string CommittedServerItem {
			get { return _committedServerItem; }
			set { _committedServerItem = value; }
		} //CommittedServerItem

		/// <summary>
		/// IsPushed is a stored column value, not a null flag like the Is...Null properties; it
		/// defaults to false and has no null state of its own.
		/// </summary>
		private bool _isPushed;
		public bool IsPushed {
			get { return _isPushed; }
			set { _isPushed = value; }
		} //IsPushed
		#endregion //Members

		#region Methods

		/// <summary>
		/// Returns a string representation of this instance.
		/// </summary>
		/// <returns>A string representation of this instance.</returns>
		public override string ToString () {
			// GetType().Name yields the most derived class, so a tbl_PendingChangeRow instance
			// prints as "tbl_PendingChangeRow:" followed by Name=value pairs separated by two
			// spaces.
			System.Text.StringBuilder ret = new System.Text.StringBuilder(GetType().Name);
			ret.Append(':');
			ret.Append("  PendingChangeId=");
			ret.Append(PendingChangeId);
			ret.Append("  WorkspaceId=");
			ret.Append(WorkspaceId);
			ret.Append("  TargetParentPath=");
			ret.Append(TargetParentPath);
			ret.Append("  TargetChildItem=");
			ret.Append(TargetChildItem);
			ret.Append("  TargetServerItem=");
			ret.Append(TargetServerItem);
			ret.Append("  ItemId=");
			ret.Append(ItemId);
			ret.Append("  VersionFrom=");
			ret.Append(VersionFrom);
			ret.Append("  PendingCommand=");
			ret.Append(PendingCommand);
			ret.Append("  CreationDate=");
			ret.Append(CreationDate);
			ret.Append("  ItemType=");
			ret.Append(ItemType);
			ret.Append("  Encoding=");
			ret.Append(Encoding);
			ret.Append("  LockStatus=");
			// Each nullable column is checked through its Is...Null flag before its getter is
			// touched; a fresh row prints "LockStatus=<NULL>", and after LockStatus = 2 it prints
			// "LockStatus=2".
			ret.Append(IsLockStatusNull ? "<NULL>" : LockStatus.ToString());
			ret.Append("  FileId=");
			ret.Append(IsFileIdNull ? "<NULL>" : FileId.ToString());
			ret.Append("  BranchFromId=");
			ret.Append(IsBranchFromIdNull ? "<NULL>" : BranchFromId.ToString());
			ret.Append("  BranchFromVersion=");
			ret.Append(IsBranchFromVersionNull ? "<NULL>" : BranchFromVersion.ToString());
			ret.Append("  TempFileId=");
			ret.Append(IsTempFileIdNull ? "<NULL>" : TempFileId.ToString());
			// A null string such as an unset CommittedServerItem appends nothing, leaving
			// "CommittedServerItem=" with an empty value rather than <NULL>.
			ret.Append("  CommittedServerItem=");
			ret.Append(CommittedServerItem);
			// StringBuilder renders the bool as True or False.
			ret.Append("  IsPushed=");
			ret.Append(IsPushed);
			return ret.ToString();
		} //ToString
		#endregion Methods

	} //class tbl_PendingChangeRow_Base

} //namespace PelteMex.Data.CodeDB
