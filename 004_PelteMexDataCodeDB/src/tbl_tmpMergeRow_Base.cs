/*
 * Holds one record's values in memory, with no database access of its own. Each nullable integer
 * column pairs a value field with a flag that starts true. Setting the value clears the flag, and
 * reading the value while the flag is set throws InvalidOperationException. The Is...Null setter
 * can raise the flag again without touching the stored value. String columns use a null reference
 * instead of a flag. SpId, SourceItemId, TargetItemId and IsBaseless have no null state. ToString
 * prints every value property and shows flagged ones as <NULL>, so it works on a partly filled
 * row.
 */
using System;
using System.Text;

namespace PelteMex.Data.CodeDB
{
	/// <summary>
	/// Runtime serialization works on fields, so each null flag travels with its value and a
	/// deserialized row reports the same nulls.
	/// </summary>
	[Serializable]
	public abstract class tbl_tmpMergeRow_Base
	{
		private int _spId;
		private int _sourceItemId;
		/// <summary>
		/// Every *Null flag starts true, so a freshly constructed row treats each nullable integer
		/// as missing until its setter runs.
		/// </summary>
		private bool _sourceVersionBaseNull = true;
		/// <summary>
		/// While the paired flag is true the getter never returns this field, so the 0 it holds on
		/// a new row is not observable.
		/// </summary>
		private int _sourceVersionBase;
		private bool _sourceVersionFromNull = true;
		private int _sourceVersionFrom;
		private bool _sourceVersionToNull = true;
		private int _sourceVersionTo;
		private bool _sourceVersionToOriginalNull = true;
		private int _sourceVersionToOriginal;
		private bool _sourceVersionLastMergedNull = true;
		private int _sourceVersionLastMerged;
		private bool _sourceDeletionIdNull = true;
		private int _sourceDeletionId;
		private bool _sourceEncodingNull = true;
		private int _sourceEncoding;
		/// <summary>
		/// String columns carry no flag; a null reference is their missing value.
		/// </summary>
		private string _sourceVFServerItem;
		private string _sourceVTServerItem;
		private bool _sourceDeltaCommandNull = true;
		private int _sourceDeltaCommand;
		/// <summary>
		/// Like SpId and SourceItemId, this has no flag, so it cannot express null and reads 0
		/// until assigned.
		/// </summary>
		private int _targetItemId;
		private bool _targetVersionToNull = true;
		private int _targetVersionTo;
		private bool _targetVersionLastMergedNull = true;
		private int _targetVersionLastMerged;
		private bool _targetDeletionIdNull = true;
		private int _targetDeletionId;
		private bool _targetEncodingNull = true;
		private int _targetEncoding;
		private string _targetVFServerItem;
		private string _targetVTParent;
		private string _targetVTChild;
		private bool _targetDeltaCommandNull = true;
		private int _targetDeltaCommand;
		private bool _targetFileIdNull = true;
		private int _targetFileId;
		private bool _targetVersionToEndNull = true;
		private int _targetVersionToEnd;
		private string _pendingParent;
		private string _pendingChild;
		private bool _pendingCommandNull = true;
		private int _pendingCommand;
		private string _haveLocalItem;
		private bool _lockStatusNull = true;
		private int _lockStatus;
		/// <summary>
		/// A plain bool that defaults to false; it has no null state.
		/// </summary>
		private bool _isBaseless;
		

		/// <summary>
		/// It sets nothing beyond the field initializers, so all flagged columns start out null.
		/// </summary>
		public tbl_tmpMergeRow_Base()
		{
		}

		
		#region Public Properties
		
		/// <summary>
		/// There is no guard, so reading before any assignment returns 0 rather than throwing.
		/// </summary>
		public int SpId
		{
			get { return _spId; }
			set { _spId = value; }
		}

		public int SourceItemId
		{
			get { return _sourceItemId; }
			set { _sourceItemId = value; }
		}
		
		/// <summary>
		/// On a new row the getter throws; after SourceVersionBase = 5 it returns 5.
		/// </summary>
		public int SourceVersionBase
		{
			get 
			{
				if (this.IsSourceVersionBaseNull) 
					throw new System.InvalidOperationException("Cannot get value because it is DBNull.");
				return _sourceVersionBase;
			}
			set 
			{ 
				// Any assignment, including 0, counts as a real value, because the flag is cleared
				// unconditionally.
				_sourceVersionBaseNull = false;
				_sourceVersionBase = value;
			}
		}

		/// <summary>
		/// Setting this to true makes the value read as null again but leaves the old number in the
		/// field. Setting it false on a never-assigned row exposes 0.
		/// </summary>
		public bool IsSourceVersionBaseNull
		{
			get { return _sourceVersionBaseNull; }
            set { _sourceVersionBaseNull = value; }
		}
		
		/// <summary>
		/// Each flagged column keeps its own flag, so this one can be null while SourceVersionBase
		/// is set, or the reverse.
		/// </summary>
		public int SourceVersionFrom
		{
			get 
			{
				if (this.IsSourceVersionFromNull) 
					throw new System.InvalidOperationException("Cannot get value because it is DBNull.");
				return _sourceVersionFrom;
			}
			set 
			{ 
				_sourceVersionFromNull = false;
				_sourceVersionFrom = value;
			}
		}

		public bool IsSourceVersionFromNull
		{
			get { return _sourceVersionFromNull; }
            set { _sourceVersionFromNull = value; }
		}
		
		/// <summary>
		/// SourceVersionTo and SourceVersionToOriginal are stored separately; assigning one never
		/// changes the other or its flag.
		/// </summary>
		public int SourceVersionTo
		{
			get 
			{
				if (this.IsSourceVersionToNull) 
					throw new System.InvalidOperationException("Cannot get value because it is DBNull.");
				return _sourceVersionTo;
			}
			set 
			{ 
				_sourceVersionToNull = false;
				_sourceVersionTo = value;
			}
		}

		public bool IsSourceVersionToNull
		{
			get { return _sourceVersionToNull; }
            set { _sourceVersionToNull = value; }
		}
		
		public int SourceVersionToOriginal
		{
			get 
			{
				if (this.IsSourceVersionToOriginalNull) 
					throw new System.InvalidOperationException("Cannot get value because it is DBNull.");
				return _sourceVersionToOriginal;
			}
			set 
			{ 
				_sourceVersionToOriginalNull = false;
				_sourceVersionToOriginal = value;
			}
		}

		public bool IsSourceVersionToOriginalNull
		{
			get { return _sourceVersionToOriginalNull; }
            set { _sourceVersionToOriginalNull = value; }
		}
		
		public int SourceVersionLastMerged
		{
			get 
			{
				if (this.IsSourceVersionLastMergedNull) 
					throw new System.InvalidOperationException("Cannot get value because it is DBNull.");
				return _sourceVersionLastMerged;
			}
			set 
			{ 
				_sourceVersionLastMergedNull = false;
				_sourceVersionLastMerged = value;
			}
		}

		public bool IsSourceVersionLastMergedNull
		{
			get { return _sourceVersionLastMergedNull; }
            set { _sourceVersionLastMergedNull = value; }
		}
		
		/// <summary>
		/// Because the getter throws, callers should test IsSourceDeletionIdNull first, as ToString
		/// does, or catch InvalidOperationException.
		/// </summary>
		public int SourceDeletionId
		{
			get 
			{
				if (this.IsSourceDeletionIdNull) 
					throw new System.InvalidOperationException("Cannot get value because it is DBNull.");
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
		
		public int SourceEncoding
		{
			get 
			{
				if (this.IsSourceEncodingNull) 
					throw new System.InvalidOperationException("Cannot get value because it is DBNull.");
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
		
		/// <summary>
		/// It has no flag and the getter never throws; it may return null.
		/// </summary>
		public string SourceVFServerItem
		{
			get { return _sourceVFServerItem; }
			set { _sourceVFServerItem = value; }
		}
		
		public string SourceVTServerItem
		{
			get { return _sourceVTServerItem; }
			set { _sourceVTServerItem = value; }
		}
		
		public int SourceDeltaCommand
		{
			get 
			{
				if (this.IsSourceDeltaCommandNull) 
					throw new System.InvalidOperationException("Cannot get value because it is DBNull.");
				return _sourceDeltaCommand;
			}
			set 
			{ 
				_sourceDeltaCommandNull = false;
				_sourceDeltaCommand = value;
			}
		}

		public bool IsSourceDeltaCommandNull
		{
			get { return _sourceDeltaCommandNull; }
            set { _sourceDeltaCommandNull = value; }
		}
		
		public int TargetItemId
		{
			get { return _targetItemId; }
			set { _targetItemId = value; }
		}
		
		/// <summary>
		/// After TargetVersionTo = 7, setting IsTargetVersionToNull to true makes the getter throw
		/// while the field still holds 7. Setting the flag back to false returns 7 again.
		/// </summary>
		public int TargetVersionTo
		{
			get 
			{
				if (this.IsTargetVersionToNull) 
					throw new System.InvalidOperationException("Cannot get value because it is DBNull.");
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
		
		public int TargetVersionLastMerged
		{
			get 
			{
				if (this.IsTargetVersionLastMergedNull) 
					throw new System.InvalidOperationException("Cannot get value because it is DBNull.");
				return _targetVersionLastMerged;
			}
			set 
			{ 
				_targetVersionLastMergedNull = false;
				_targetVersionLastMerged = value;
			}
		}

		public bool IsTargetVersionLastMergedNull
		{
			get { return _targetVersionLastMergedNull; }
            set { _targetVersionLastMergedNull = value; }
		}
		
		public int TargetDeletionId
		{
			get 
			{
				if (this.IsTargetDeletionIdNull) 
					throw new System.InvalidOperationException("Cannot get value because it is DBNull.");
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
		
		public int TargetEncoding
		{
			get 
			{
				if (this.IsTargetEncodingNull) 
					throw new System.InvalidOperationException("Cannot get value because it is DBNull.");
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
		
		public string TargetVFServerItem
		{
			get { return _targetVFServerItem; }
			set { _targetVFServerItem = value; }
		}
		
		/// <summary>
		/// TargetVTParent and TargetVTChild are independent strings; neither is derived from the
		/// other.
		/// </summary>
		public string TargetVTParent
		{
			get { return _targetVTParent; }
			set { _targetVTParent = value; }
		}
		
		public string TargetVTChild
		{
			get { return _targetVTChild; }
			set { _targetVTChild = value; }
		}
		
		public int TargetDeltaCommand
		{
			get 
			{
				if (this.IsTargetDeltaCommandNull) 
					throw new System.InvalidOperationException("Cannot get value because it is DBNull.");
				return _targetDeltaCommand;
			}
			set 
			{ 
				_targetDeltaCommandNull = false;
				_targetDeltaCommand = value;
			}
		}

		public bool IsTargetDeltaCommandNull
		{
			get { return _targetDeltaCommandNull; }
            set { _targetDeltaCommandNull = value; }
		}
		
		public int TargetFileId
		{
			get 
			{
				if (this.IsTargetFileIdNull) 
					throw new System.InvalidOperationException("Cannot get value because it is DBNull.");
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
		
		/// <summary>
		/// It follows the same flag rules; the setter is the only member besides
		/// IsTargetVersionToEndNull that clears the flag.
		/// </summary>
		public int TargetVersionToEnd
		{
			get 
			{
				if (this.IsTargetVersionToEndNull) 
					throw new System.InvalidOperationException("Cannot get value because it is DBNull.");
				return _targetVersionToEnd;
			}
			set 
			{ 
				_targetVersionToEndNull = false;
				_targetVersionToEnd = value;
			}
		}

		public bool IsTargetVersionToEndNull
		{
			get { return _targetVersionToEndNull; }
            set { _targetVersionToEndNull = value; }
		}
		
		public string PendingParent
		{
			get { return _pendingParent; }
			set { _pendingParent = value; }
		}
		
		public string PendingChild
		{
			get { return _pendingChild; }
			set { _pendingChild = value; }
		}
		
		/// <summary>
		/// Reading before assignment throws even though the backing int has a default, because the
		/// flag starts true.
		/// </summary>
		public int PendingCommand
		{
			get 
			{
				if (this.IsPendingCommandNull) 
					throw new System.InvalidOperationException("Cannot get value because it is DBNull.");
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
		
		public string HaveLocalItem
		{
			get { return _haveLocalItem; }
			set { _haveLocalItem = value; }
		}
		
		/// <summary>
		/// As with the other flagged columns, assigning a value here is the usual way to mark it
		/// present.
		/// </summary>
		public int LockStatus
		{
			get 
			{
				if (this.IsLockStatusNull) 
					throw new System.InvalidOperationException("Cannot get value because it is DBNull.");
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
		/// Despite its Is prefix, this is an ordinary value property, not a null flag for another
		/// column.
		/// </summary>
		public bool IsBaseless
		{
			get { return _isBaseless; }
			set { _isBaseless = value; }
		}
		

		#endregion

		/// <summary>
		/// It starts with GetType().Name, so a derived class prints its own name, followed by ':'
		/// and name=value pairs each led by two spaces. On a new row of a class named R, it begins
		/// "R:  SpId=0  SourceItemId=0  SourceVersionBase=&lt;NULL&gt;".
		/// </summary>
		public override string ToString()
		{
			StringBuilder results = new StringBuilder(this.GetType().Name);
			results.Append(':');
			results.Append("  SpId=");
			results.Append(SpId);
			results.Append("  SourceItemId=");
			results.Append(SourceItemId);
			results.Append("  SourceVersionBase=");
			// The flag is tested before the property is read, since the getter would throw on a
			// null column.
			results.Append((this.IsSourceVersionBaseNull) ? "<NULL>" : SourceVersionBase.ToString());
			results.Append("  SourceVersionFrom=");
			results.Append((this.IsSourceVersionFromNull) ? "<NULL>" : SourceVersionFrom.ToString());
			results.Append("  SourceVersionTo=");
			results.Append((this.IsSourceVersionToNull) ? "<NULL>" : SourceVersionTo.ToString());
			results.Append("  SourceVersionToOriginal=");
			results.Append((this.IsSourceVersionToOriginalNull) ? "<NULL>" : SourceVersionToOriginal.ToString());
			results.Append("  SourceVersionLastMerged=");
			results.Append((this.IsSourceVersionLastMergedNull) ? "<NULL>" : SourceVersionLastMerged.ToString());
			results.Append("  SourceDeletionId=");
			results.Append((this.IsSourceDeletionIdNull) ? "<NULL>" : SourceDeletionId.ToString());
			results.Append("  SourceEncoding=");
			results.Append((this.IsSourceEncodingNull) ? "<NULL>" : SourceEncoding.ToString());
			results.Append("  SourceVFServerItem=");
			// StringBuilder.Append with a null string appends nothing, so a missing string prints
			// as an empty value after '='.
			results.Append(SourceVFServerItem);
			results.Append("  SourceVTServerItem=");
			results.Append(SourceVTServerItem);
			results.Append("  SourceDeltaCommand=");
			results.Append((this.IsSourceDeltaCommandNull) ? "<NULL>" : SourceDeltaCommand.ToString());
			results.Append("  TargetItemId=");
			results.Append(TargetItemId);
			results.Append("  TargetVersionTo=");
			results.Append((this.IsTargetVersionToNull) ? "<NULL>" : TargetVersionTo.ToString());
			results.Append("  TargetVersionLastMerged=");
			results.Append((this.IsTargetVersionLastMergedNull) ? "<NULL>" : TargetVersionLastMerged.ToString());
			results.Append("  TargetDeletionId=");
			results.Append((this.IsTargetDeletionIdNull) ? "<NULL>" : TargetDeletionId.ToString());
			results.Append("  TargetEncoding=");
			results.Append((this.IsTargetEncodingNull) ? "<NULL>" : TargetEncoding.ToString());
			results.Append("  TargetVFServerItem=");
			results.Append(TargetVFServerItem);
			results.Append("  TargetVTParent=");
			results.Append(TargetVTParent);
			results.Append("  TargetVTChild=");
			results.Append(TargetVTChild);
			results.Append("  TargetDeltaCommand=");
			results.Append((this.IsTargetDeltaCommandNull) ? "<NULL>" : TargetDeltaCommand.ToString());
			results.Append("  TargetFileId=");
			results.Append((this.IsTargetFileIdNull) ? "<NULL>" : TargetFileId.ToString());
			results.Append("  TargetVersionToEnd=");
			results.Append((this.IsTargetVersionToEndNull) ? "<NULL>" : TargetVersionToEnd.ToString());
			results.Append("  PendingParent=");
			results.Append(PendingParent);
			results.Append("  PendingChild=");
			results.Append(PendingChild);
			results.Append("  PendingCommand=");
			results.Append((this.IsPendingCommandNull) ? "<NULL>" : PendingCommand.ToString());
			results.Append("  HaveLocalItem=");
			results.Append(HaveLocalItem);
			results.Append("  LockStatus=");
			results.Append((this.IsLockStatusNull) ? "<NULL>" : LockStatus.ToString());
			results.Append("  IsBaseless=");
			// Append(bool) writes "True" or "False".
			results.Append(IsBaseless);
			return results.ToString();
		}
	}
}
