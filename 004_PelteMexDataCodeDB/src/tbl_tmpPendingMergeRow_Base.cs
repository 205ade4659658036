/*
 * Holds one row's column values in memory and uses two storage patterns. Nullable columns pair a
 * value field with a flag that starts as true: the getter throws while the flag is set, the setter
 * clears it, and the Is...Null property can set or clear the flag on its own. Other columns
 * (strings, byte arrays, plain ints and bools) have no flag, so only a null reference or the
 * type's default marks a missing value. The class is abstract, so rows come from derived types,
 * and [Serializable] makes the flags travel with the values. ToString prints every column except
 * the two byte arrays in a fixed order and shows "<NULL>" for flagged values.
 */
using System;

namespace PelteMex.Data.CodeDB
{
	/// <summary>
	///    Represents the <c>tbl_tmpPendingMerge</c> table.
	/// </summary>
	[Serializable]
	public abstract class tbl_tmpPendingMergeRow_Base
	{
		/// <summary>
		/// Sets nothing itself. Each null flag is already true from its field initializer, so a new
		/// row reports every flagged column as null until a setter or the matching Is...Null
		/// property changes it.
		/// </summary>
		public tbl_tmpPendingMergeRow_Base()
		{
		}


		/// <summary>
		/// No null flag here, so an unset SpId reads as 0 and cannot be told apart from a stored 0.
		/// The same holds for MappingId and LocalTargetChanges.
		/// </summary>
		private int _spId;

		public int SpId
		{
			get { return _spId; }
			set { _spId = value; }
		}


		private int _mappingId;

		public int MappingId
		{
			get { return _mappingId; }
			set { _mappingId = value; }
		}


		/// <summary>
		/// String columns use the null reference as their null marker. They have no flag and their
		/// getters never throw.
		/// </summary>
		private string _sourcePath;

		public string SourcePath
		{
			get { return _sourcePath; }
			set { _sourcePath = value; }
		}


		/// <summary>
		/// First of the flagged columns. Each one pairs a value field with a bool that starts as
		/// true, so reading the value before any assignment fails instead of returning 0.
		/// </summary>
		private int _sourceItemId;
		private bool _sourceItemIdNull = true;

		public int SourceItemId
		{
			get
			{
				// The check goes through the public Is...Null property. Setting that property to
				// true hides a stored value again without erasing it.
				if (IsSourceItemIdNull)
				{
					// The exception is the only signal that the column is null. Callers should
					// test IsSourceItemIdNull first, as ToString does, to avoid it.
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				}
				return _sourceItemId;
			}
			set
			{
				// The flag is cleared on every assignment, including 0. For example, SourceItemId
				// = 0 makes IsSourceItemIdNull false and the getter return 0.
				_sourceItemIdNull = false;
				_sourceItemId = value;
			}
		}

		/// <summary>
		/// Writing true marks the column null but keeps _sourceItemId. Writing false on a row that
		/// was never assigned makes the getter return the default 0, not a loaded value.
		/// </summary>
		public bool IsSourceItemIdNull
		{
			get { return _sourceItemIdNull; }
			set { _sourceItemIdNull = value; }
		}


		/// <summary>
		/// Same flag pattern as SourceItemId. A fresh row throws here until the setter runs.
		/// </summary>
		private int _sourcePendingChangeId;
		private bool _sourcePendingChangeIdNull = true;

		public int SourcePendingChangeId
		{
			get
			{
				if (IsSourcePendingChangeIdNull)
				{
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				}
				return _sourcePendingChangeId;
			}
			set
			{
				_sourcePendingChangeIdNull = false;
				_sourcePendingChangeId = value;
			}
		}

		public bool IsSourcePendingChangeIdNull
		{
			get { return _sourcePendingChangeIdNull; }
			set { _sourcePendingChangeIdNull = value; }
		}


		/// <summary>
		/// The target item id is stored apart from the source item id. Nothing links the two or
		/// requires one when the other is set.
		/// </summary>
		private int _targetItemId;
		private bool _targetItemIdNull = true;

		public int TargetItemId
		{
			get
			{
				if (IsTargetItemIdNull)
				{
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				}
				return _targetItemId;
			}
			set
			{
				_targetItemIdNull = false;
				_targetItemId = value;
			}
		}

		public bool IsTargetItemIdNull
		{
			get { return _targetItemIdNull; }
			set { _targetItemIdNull = value; }
		}


		private string _sourceBasePath;

		public string SourceBasePath
		{
			get { return _sourceBasePath; }
			set { _sourceBasePath = value; }
		}


		/// <summary>
		/// The merge version columns from here to TargetVersionTo are separate flagged ints. No
		/// ordering between them is checked, so a from-version above a to-version is stored as
		/// given.
		/// </summary>
		private int _sourceMergeFromVersion;
		private bool _sourceMergeFromVersionNull = true;

		public int SourceMergeFromVersion
		{
			get
			{
				if (IsSourceMergeFromVersionNull)
				{
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				}
				return _sourceMergeFromVersion;
			}
			set
			{
				_sourceMergeFromVersionNull = false;
				_sourceMergeFromVersion = value;
			}
		}

		public bool IsSourceMergeFromVersionNull
		{
			get { return _sourceMergeFromVersionNull; }
			set { _sourceMergeFromVersionNull = value; }
		}


		private int _sourceMergeToVersion;
		private bool _sourceMergeToVersionNull = true;

		public int SourceMergeToVersion
		{
			get
			{
				if (IsSourceMergeToVersionNull)
				{
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				}
				return _sourceMergeToVersion;
			}
			set
			{
				_sourceMergeToVersionNull = false;
				_sourceMergeToVersion = value;
			}
		}

		public bool IsSourceMergeToVersionNull
		{
			get { return _sourceMergeToVersionNull; }
			set { _sourceMergeToVersionNull = value; }
		}


		/// <summary>
		/// Separate from SourceMergeToVersion with its own flag. Setting one leaves the other null
		/// or unchanged.
		/// </summary>
		private int _sourceRealMergeToVersion;
		private bool _sourceRealMergeToVersionNull = true;

		public int SourceRealMergeToVersion
		{
			get
			{
				if (IsSourceRealMergeToVersionNull)
				{
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				}
				return _sourceRealMergeToVersion;
			}
			set
			{
				_sourceRealMergeToVersionNull = false;
				_sourceRealMergeToVersion = value;
			}
		}

		public bool IsSourceRealMergeToVersionNull
		{
			get { return _sourceRealMergeToVersionNull; }
			set { _sourceRealMergeToVersionNull = value; }
		}


		private int _sourceLastMergedVersion;
		private bool _sourceLastMergedVersionNull = true;

		public int SourceLastMergedVersion
		{
			get
			{
				if (IsSourceLastMergedVersionNull)
				{
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				}
				return _sourceLastMergedVersion;
			}
			set
			{
				_sourceLastMergedVersionNull = false;
				_sourceLastMergedVersion = value;
			}
		}

		public bool IsSourceLastMergedVersionNull
		{
			get { return _sourceLastMergedVersionNull; }
			set { _sourceLastMergedVersionNull = value; }
		}


		private int _targetLastMergedVersion;
		private bool _targetLastMergedVersionNull = true;

		public int TargetLastMergedVersion
		{
			get
			{
				if (IsTargetLastMergedVersionNull)
				{
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				}
				return _targetLastMergedVersion;
			}
			set
			{
				_targetLastMergedVersionNull = false;
				_targetLastMergedVersion = value;
			}
		}

		public bool IsTargetLastMergedVersionNull
		{
			get { return _targetLastMergedVersionNull; }
			set { _targetLastMergedVersionNull = value; }
		}


		/// <summary>
		/// Flagged like the version columns. An assigned negative value is kept as is, since the
		/// setter does no range check.
		/// </summary>
		private int _versionPended;
		private bool _versionPendedNull = true;

		public int VersionPended
		{
			get
			{
				if (IsVersionPendedNull)
				{
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				}
				return _versionPended;
			}
			set
			{
				_versionPendedNull = false;
				_versionPended = value;
			}
		}

		public bool IsVersionPendedNull
		{
			get { return _versionPendedNull; }
			set { _versionPendedNull = value; }
		}


		private int _targetVersionTo;
		private bool _targetVersionToNull = true;

		public int TargetVersionTo
		{
			get
			{
				if (IsTargetVersionToNull)
				{
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				}
				return _targetVersionTo;
			}
			set
			{
				_targetVersionToNull = false;
				_targetVersionTo = value;
			}
		}

		public bool IsTargetVersionToNull
		{
			get { return _targetVersionToNull; }
			set { _targetVersionToNull = value; }
		}


		/// <summary>
		/// Both deletion id columns follow the flag pattern. Which of them is set is left entirely
		/// to the caller.
		/// </summary>
		private int _targetDeletionId;
		private bool _targetDeletionIdNull = true;

		public int TargetDeletionId
		{
			get
			{
				if (IsTargetDeletionIdNull)
				{
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				}
				return _targetDeletionId;
			}
			set
			{
				_targetDeletionIdNull = false;
				_targetDeletionId = value;
			}
		}

		public bool IsTargetDeletionIdNull
		{
			get { return _targetDeletionIdNull; }
			set { _targetDeletionIdNull = value; }
		}


		private int _sourceDeletionId;
		private bool _sourceDeletionIdNull = true;

		public int SourceDeletionId
		{
			get
			{
				if (IsSourceDeletionIdNull)
				{
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				}
				return _sourceDeletionId;
			}
			set
			{
				_sourceDeletionIdNull = false;
				_sourceDeletionId = value;
			}
		}

		public bool IsSourceDeletionIdNull
		{
			get { return _sourceDeletionIdNull; }
			set { _sourceDeletionIdNull = value; }
		}


		/// <summary>
		/// PendingCommand is kept as a raw int with no decoding. Any value the caller assigns is
		/// accepted and printed as a number by ToString.
		/// </summary>
		private int _pendingCommand;
		private bool _pendingCommandNull = true;

		public int PendingCommand
		{
			get
			{
				if (IsPendingCommandNull)
				{
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				}
				return _pendingCommand;
			}
			set
			{
				_pendingCommandNull = false;
				_pendingCommand = value;
			}
		}

		public bool IsPendingCommandNull
		{
			get { return _pendingCommandNull; }
			set { _pendingCommandNull = value; }
		}


		/// <summary>
		/// TargetChanges has a null flag, but LocalTargetChanges below does not. Only this one can
		/// report null, and the other always reads as a number.
		/// </summary>
		private int _targetChanges;
		private bool _targetChangesNull = true;

		public int TargetChanges
		{
			get
			{
				if (IsTargetChangesNull)
				{
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				}
				return _targetChanges;
			}
			set
			{
				_targetChangesNull = false;
				_targetChanges = value;
			}
		}

		public bool IsTargetChangesNull
		{
			get { return _targetChangesNull; }
			set { _targetChangesNull = value; }
		}


		/// <summary>
		/// Plain int with no flag, so its getter never throws and an unset value shows as 0 in
		/// ToString.
		/// </summary>
		private int _localTargetChanges;

		public int LocalTargetChanges
		{
			get { return _localTargetChanges; }
			set { _localTargetChanges = value; }
		}


		/// <summary>
		/// Flagged like the other ids. While the flag is true its getter throws, so a caller has to
		/// check IsRenameParentMappingIdNull first.
		/// </summary>
		private int _renameParentMappingId;
		private bool _renameParentMappingIdNull = true;

		public int RenameParentMappingId
		{
			get
			{
				if (IsRenameParentMappingIdNull)
				{
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				}
				return _renameParentMappingId;
			}
			set
			{
				_renameParentMappingIdNull = false;
				_renameParentMappingId = value;
			}
		}

		public bool IsRenameParentMappingIdNull
		{
			get { return _renameParentMappingIdNull; }
			set { _renameParentMappingIdNull = value; }
		}


		/// <summary>
		/// The six string columns from here to LimboPath hold whatever reference is assigned. An
		/// empty string and null are both kept as given and are not treated as the same.
		/// </summary>
		private string _targetServerItem;

		public string TargetServerItem
		{
			get { return _targetServerItem; }
			set { _targetServerItem = value; }
		}


		private string _targetSourceServerItem;

		public string TargetSourceServerItem
		{
			get { return _targetSourceServerItem; }
			set { _targetSourceServerItem = value; }
		}


		private string _targetLocalItem;

		public string TargetLocalItem
		{
			get { return _targetLocalItem; }
			set { _targetLocalItem = value; }
		}


		private string _targetSourceLocalItem;

		public string TargetSourceLocalItem
		{
			get { return _targetSourceLocalItem; }
			set { _targetSourceLocalItem = value; }
		}


		private string _targetRenameSourcePath;

		public string TargetRenameSourcePath
		{
			get { return _targetRenameSourcePath; }
			set { _targetRenameSourcePath = value; }
		}


		private string _limboPath;

		public string LimboPath
		{
			get { return _limboPath; }
			set { _limboPath = value; }
		}


		/// <summary>
		/// A byte column with a null flag. ToString boxes it and prints its decimal number, not a
		/// name.
		/// </summary>
		private byte _lockStatus;
		private bool _lockStatusNull = true;

		public byte LockStatus
		{
			get
			{
				if (IsLockStatusNull)
				{
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				}
				return _lockStatus;
			}
			set
			{
				_lockStatusNull = false;
				_lockStatus = value;
			}
		}

		public bool IsLockStatusNull
		{
			get { return _lockStatusNull; }
			set { _lockStatusNull = value; }
		}


		/// <summary>
		/// The bool columns from here to IsConflict have no null flag and default to false. A row
		/// built without setting them reads as false for each.
		/// </summary>
		private bool _wasForced;

		public bool WasForced
		{
			get { return _wasForced; }
			set { _wasForced = value; }
		}


		private bool _isResolved;

		public bool IsResolved
		{
			get { return _isResolved; }
			set { _isResolved = value; }
		}


		private bool _isUndeleteError;

		public bool IsUndeleteError
		{
			get { return _isUndeleteError; }
			set { _isUndeleteError = value; }
		}


		private bool _isBaseless;

		public bool IsBaseless
		{
			get { return _isBaseless; }
			set { _isBaseless = value; }
		}


		private bool _isUnmappedBranch;

		public bool IsUnmappedBranch
		{
			get { return _isUnmappedBranch; }
			set { _isUnmappedBranch = value; }
		}


		private bool _isLabelToEmpty;

		public bool IsLabelToEmpty
		{
			get { return _isLabelToEmpty; }
			set { _isLabelToEmpty = value; }
		}


		private bool _isRenameCalcWarning;

		public bool IsRenameCalcWarning
		{
			get { return _isRenameCalcWarning; }
			set { _isRenameCalcWarning = value; }
		}


		/// <summary>
		/// IsConflict and ConflictId are independent. Setting IsConflict true does not clear the
		/// ConflictId flag, and assigning ConflictId does not change IsConflict.
		/// </summary>
		private bool _isConflict;

		public bool IsConflict
		{
			get { return _isConflict; }
			set { _isConflict = value; }
		}


		/// <summary>
		/// Flagged id. Its getter throws until assigned, as with the other item ids.
		/// </summary>
		private int _deletionRootItemId;
		private bool _deletionRootItemIdNull = true;

		public int DeletionRootItemId
		{
			get
			{
				if (IsDeletionRootItemIdNull)
				{
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				}
				return _deletionRootItemId;
			}
			set
			{
				_deletionRootItemIdNull = false;
				_deletionRootItemId = value;
			}
		}

		public bool IsDeletionRootItemIdNull
		{
			get { return _deletionRootItemIdNull; }
			set { _deletionRootItemIdNull = value; }
		}


		private int _conflictId;
		private bool _conflictIdNull = true;

		public int ConflictId
		{
			get
			{
				if (IsConflictIdNull)
				{
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				}
				return _conflictId;
			}
			set
			{
				_conflictIdNull = false;
				_conflictId = value;
			}
		}

		public bool IsConflictIdNull
		{
			get { return _conflictIdNull; }
			set { _conflictIdNull = value; }
		}


		/// <summary>
		/// The byte item-type columns are stored and printed as raw numbers. No mapping to named
		/// types is done here.
		/// </summary>
		private byte _sourceItemType;
		private bool _sourceItemTypeNull = true;

		public byte SourceItemType
		{
			get
			{
				if (IsSourceItemTypeNull)
				{
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				}
				return _sourceItemType;
			}
			set
			{
				_sourceItemTypeNull = false;
				_sourceItemType = value;
			}
		}

		public bool IsSourceItemTypeNull
		{
			get { return _sourceItemTypeNull; }
			set { _sourceItemTypeNull = value; }
		}


		/// <summary>
		/// Encoding is kept as a flagged int. The setter accepts any int without checking it
		/// against known encodings.
		/// </summary>
		private int _sourceEncoding;
		private bool _sourceEncodingNull = true;

		public int SourceEncoding
		{
			get
			{
				if (IsSourceEncodingNull)
				{
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				}
				return _sourceEncoding;
			}
			set
			{
				_sourceEncodingNull = false;
				_sourceEncoding = value;
			}
		}

		public bool IsSourceEncodingNull
		{
			get { return _sourceEncodingNull; }
			set { _sourceEncodingNull = value; }
		}


		private int _sourceFileId;
		private bool _sourceFileIdNull = true;

		public int SourceFileId
		{
			get
			{
				if (IsSourceFileIdNull)
				{
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				}
				return _sourceFileId;
			}
			set
			{
				_sourceFileIdNull = false;
				_sourceFileId = value;
			}
		}

		public bool IsSourceFileIdNull
		{
			get { return _sourceFileIdNull; }
			set { _sourceFileIdNull = value; }
		}


		/// <summary>
		/// The file length is a flagged long, so values above int range are kept exactly and
		/// printed in full by ToString.
		/// </summary>
		private long _sourceFileLength;
		private bool _sourceFileLengthNull = true;

		public long SourceFileLength
		{
			get
			{
				if (IsSourceFileLengthNull)
				{
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				}
				return _sourceFileLength;
			}
			set
			{
				_sourceFileLengthNull = false;
				_sourceFileLength = value;
			}
		}

		public bool IsSourceFileLengthNull
		{
			get { return _sourceFileLengthNull; }
			set { _sourceFileLengthNull = value; }
		}


		/// <summary>
		/// The array reference is stored and returned as is. Changing the contents of the array the
		/// getter returns changes this row too, and ToString leaves this column out.
		/// </summary>
		private byte[] _sourceHashValue;

		public byte[] SourceHashValue
		{
			get { return _sourceHashValue; }
			set { _sourceHashValue = value; }
		}


		/// <summary>
		/// The target file columns mirror the source file columns one for one. Each has its own
		/// flag, so the two sides can be null independently.
		/// </summary>
		private byte _targetItemType;
		private bool _targetItemTypeNull = true;

		public byte TargetItemType
		{
			get
			{
				if (IsTargetItemTypeNull)
				{
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				}
				return _targetItemType;
			}
			set
			{
				_targetItemTypeNull = false;
				_targetItemType = value;
			}
		}

		public bool IsTargetItemTypeNull
		{
			get { return _targetItemTypeNull; }
			set { _targetItemTypeNull = value; }
		}


		private int _targetEncoding;
		private bool _targetEncodingNull = true;

		public int TargetEncoding
		{
			get
			{
				if (IsTargetEncodingNull)
				{
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				}
				return _targetEncoding;
			}
			set
			{
				_targetEncodingNull = false;
				_targetEncoding = value;
			}
		}

		public bool IsTargetEncodingNull
		{
			get { return _targetEncodingNull; }
			set { _targetEncodingNull = value; }
		}


		private int _targetFileId;
		private bool _targetFileIdNull = true;

		public int TargetFileId
		{
			get
			{
				if (IsTargetFileIdNull)
				{
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				}
				return _targetFileId;
			}
			set
			{
				_targetFileIdNull = false;
				_targetFileId = value;
			}
		}

		public bool IsTargetFileIdNull
		{
			get { return _targetFileIdNull; }
			set { _targetFileIdNull = value; }
		}


		private long _targetFileLength;
		private bool _targetFileLengthNull = true;

		public long TargetFileLength
		{
			get
			{
				if (IsTargetFileLengthNull)
				{
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				}
				return _targetFileLength;
			}
			set
			{
				_targetFileLengthNull = false;
				_targetFileLength = value;
			}
		}

		public bool IsTargetFileLengthNull
		{
			get { return _targetFileLengthNull; }
			set { _targetFileLengthNull = value; }
		}


		/// <summary>
		/// Like SourceHashValue, this array is shared by reference and is not printed by ToString.
		/// </summary>
		private byte[] _targetHashValue;

		public byte[] TargetHashValue
		{
			get { return _targetHashValue; }
			set { _targetHashValue = value; }
		}


		private string _targetTipServerItem;

		public string TargetTipServerItem
		{
			get { return _targetTipServerItem; }
			set { _targetTipServerItem = value; }
		}


		/// <summary>
		/// Plain string with no flag, so null stays null. ToString appends nothing after
		/// "Extension=" in that case.
		/// </summary>
		private string _extension;

		public string Extension
		{
			get { return _extension; }
			set { _extension = value; }
		}


		/// <summary>
		/// The two root item ids use the same flag pattern. Each starts null and is cleared only by
		/// its own setter.
		/// </summary>
		private int _rootStateItemId;
		private bool _rootStateItemIdNull = true;

		public int RootStateItemId
		{
			get
			{
				if (IsRootStateItemIdNull)
				{
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				}
				return _rootStateItemId;
			}
			set
			{
				_rootStateItemIdNull = false;
				_rootStateItemId = value;
			}
		}

		public bool IsRootStateItemIdNull
		{
			get { return _rootStateItemIdNull; }
			set { _rootStateItemIdNull = value; }
		}


		private int _rootRenameItemId;
		private bool _rootRenameItemIdNull = true;

		public int RootRenameItemId
		{
			get
			{
				if (IsRootRenameItemIdNull)
				{
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				}
				return _rootRenameItemId;
			}
			set
			{
				_rootRenameItemIdNull = false;
				_rootRenameItemId = value;
			}
		}

		public bool IsRootRenameItemIdNull
		{
			get { return _rootRenameItemIdNull; }
			set { _rootRenameItemIdNull = value; }
		}


		/// <summary>
		/// Builds a one-line dump, starting with the runtime type name, so a derived class prints
		/// its own name. Each column follows as two spaces, the name and "=".
		/// </summary>
		public override string ToString()
		{
			// GetType() returns the derived type because this class is abstract. The dump
			// therefore never begins with tbl_tmpPendingMergeRow_Base itself.
			System.Text.StringBuilder sb = new System.Text.StringBuilder(this.GetType().Name);
			sb.Append(':');
			sb.Append("  SpId="); sb.Append(this.SpId);
			sb.Append("  MappingId="); sb.Append(this.MappingId);
			sb.Append("  SourcePath="); sb.Append(this.SourcePath);
			// The flag is checked before the getter is called, so ToString never throws on null
			// columns. The (object) cast gives the string and the int one type. For example, an
			// unset SourceItemId prints "SourceItemId=<NULL>", and after setting 42 it prints
			// "SourceItemId=42".
			sb.Append("  SourceItemId="); sb.Append(this.IsSourceItemIdNull ? "<NULL>" : (object) this.SourceItemId);
			sb.Append("  SourcePendingChangeId="); sb.Append(this.IsSourcePendingChangeIdNull ? "<NULL>" : (object) this.SourcePendingChangeId);
			sb.Append("  TargetItemId="); sb.Append(this.IsTargetItemIdNull ? "<NULL>" : (object) this.TargetItemId);
			sb.Append("  SourceBasePath="); sb.Append(this.SourceBasePath);
			sb.Append("  SourceMergeFromVersion="); sb.Append(this.IsSourceMergeFromVersionNull ? "<NULL>" : (object) this.SourceMergeFromVersion);
			sb.Append("  SourceMergeToVersion="); sb.Append(this.IsSourceMergeToVersionNull ? "<NULL>" : (object) this.SourceMergeToVersion);
			sb.Append("  SourceRealMergeToVersion="); sb.Append(this.IsSourceRealMergeToVersionNull ? "<NULL>" : (object) this.SourceRealMergeToVersion);
			sb.Append("  SourceLastMergedVersion="); sb.Append(this.IsSourceLastMergedVersionNull ? "<NULL>" : (object) this.SourceLastMergedVersion);
			sb.Append("  TargetLastMergedVersion="); sb.Append(this.IsTargetLastMergedVersionNull ? "<NULL>" : (object) this.TargetLastMergedVersion);
			sb.Append("  VersionPended="); sb.Append(this.IsVersionPendedNull ? "<NULL>" : (object) this.VersionPended);
			sb.Append("  TargetVersionTo="); sb.Append(this.IsTargetVersionToNull ? "<NULL>" : (object) this.TargetVersionTo);
			sb.Append("  TargetDeletionId="); sb.Append(this.IsTargetDeletionIdNull ? "<NULL>" : (object) this.TargetDeletionId);
			sb.Append("  SourceDeletionId="); sb.Append(this.IsSourceDeletionIdNull ? "<NULL>" : (object) this.SourceDeletionId);
			sb.Append("  PendingCommand="); sb.Append(this.IsPendingCommandNull ? "<NULL>" : (object) this.PendingCommand);
			sb.Append("  TargetChanges="); sb.Append(this.IsTargetChangesNull ? "<NULL>" : (object) this.TargetChanges);
			// No flag check is needed, because LocalTargetChanges has no null state. An unset
			// value prints as 0.
			sb.Append("  LocalTargetChanges="); sb.Append(this.LocalTargetChanges);
			sb.Append("  RenameParentMappingId="); sb.Append(this.IsRenameParentMappingIdNull ? "<NULL>" : (object) this.RenameParentMappingId);
			// String columns are appended directly. A null reference adds nothing, so
			// "TargetServerItem=" is followed straight by the next two-space separator.
			sb.Append("  TargetServerItem="); sb.Append(this.TargetServerItem);
			sb.Append("  TargetSourceServerItem="); sb.Append(this.TargetSourceServerItem);
			sb.Append("  TargetLocalItem="); sb.Append(this.TargetLocalItem);
			sb.Append("  TargetSourceLocalItem="); sb.Append(this.TargetSourceLocalItem);
			sb.Append("  TargetRenameSourcePath="); sb.Append(this.TargetRenameSourcePath);
			sb.Append("  LimboPath="); sb.Append(this.LimboPath);
			sb.Append("  LockStatus="); sb.Append(this.IsLockStatusNull ? "<NULL>" : (object) this.LockStatus);
			// Bools go through StringBuilder.Append(bool), which writes "True" or "False". Every
			// bool column therefore always prints a value and never "<NULL>".
			sb.Append("  WasForced="); sb.Append(this.WasForced);
			sb.Append("  IsResolved="); sb.Append(this.IsResolved);
			sb.Append("  IsUndeleteError="); sb.Append(this.IsUndeleteError);
			sb.Append("  IsBaseless="); sb.Append(this.IsBaseless);
			sb.Append("  IsUnmappedBranch="); sb.Append(this.IsUnmappedBranch);
			sb.Append("  IsLabelToEmpty="); sb.Append(this.IsLabelToEmpty);
			sb.Append("  IsRenameCalcWarning="); sb.Append(this.IsRenameCalcWarning);
			sb.Append("  IsConflict="); sb.Append(this.IsConflict);
			sb.Append("  DeletionRootItemId="); sb.Append(this.IsDeletionRootItemIdNull ? "<NULL>" : (object) this.DeletionRootItemId);
			sb.Append("  ConflictId="); sb.Append(this.IsConflictIdNull ? "<NULL>" : (object) this.ConflictId);
			sb.Append("  SourceItemType="); sb.Append(this.IsSourceItemTypeNull ? "<NULL>" : (object) this.SourceItemType);
			sb.Append("  SourceEncoding="); sb.Append(this.IsSourceEncodingNull ? "<NULL>" : (object) this.SourceEncoding);
			sb.Append("  SourceFileId="); sb.Append(this.IsSourceFileIdNull ? "<NULL>" : (object) this.SourceFileId);
			// The long is boxed like the ints. A length such as 5000000000 prints in full because
			// it is never narrowed to int.
			sb.Append("  SourceFileLength="); sb.Append(this.IsSourceFileLengthNull ? "<NULL>" : (object) this.SourceFileLength);
			sb.Append("  TargetItemType="); sb.Append(this.IsTargetItemTypeNull ? "<NULL>" : (object) this.TargetItemType);
			sb.Append("  TargetEncoding="); sb.Append(this.IsTargetEncodingNull ? "<NULL>" : (object) this.TargetEncoding);
			sb.Append("  TargetFileId="); sb.Append(this.IsTargetFileIdNull ? "<NULL>" : (object) this.TargetFileId);
			sb.Append("  TargetFileLength="); sb.Append(this.IsTargetFileLengthNull ? "<NULL>" : (object) this.TargetFileLength);
			// The hash arrays were skipped between TargetFileLength and this line, so no byte data
			// ever appears in the dump.
			sb.Append("  TargetTipServerItem="); sb.Append(this.TargetTipServerItem);
			sb.Append("  Extension="); sb.Append(this.Extension);
			sb.Append("  RootStateItemId="); sb.Append(this.IsRootStateItemIdNull ? "<NULL>" : (object) this.RootStateItemId);
			sb.Append("  RootRenameItemId="); sb.Append(this.IsRootRenameItemIdNull ? "<NULL>" : (object) this.RootRenameItemId);
			// The result contains no line breaks, so a whole row fits on one log line, however
			// many columns are null.
			return sb.ToString();
		}
	}
}
