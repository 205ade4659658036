/*
 * Holds one row of file-usage data as twelve plain fields behind get/set properties, with no
 * validation or change tracking. ToString renders every field into one diagnostic string. Being
 * abstract, the class is only created through a derived type, whose name then heads that string.
 */
#pragma warning disable 1591

namespace PelteMex.Data.ManagementDB
{
	/// <summary>
	/// Serializers that honor this attribute persist the private fields below directly, so renaming
	/// or retyping a field changes the serialized shape.
	/// </summary>
	[System.Serializable]
	public abstract class WorkItemFilesUsedRow_Base
	{
		#region Private Members

		/// <summary>
		/// Until assigned, DateTime fields hold DateTime.MinValue, integer fields hold 0 and string
		/// fields hold null, so an unset value looks like a real one.
		/// </summary>
		private System.DateTime _removedDate;
		private System.DateTime _addedDate;
		private System.Int32 _fldID;
		private System.Int32 _id;
		private System.String _filePath;
		private System.String _originalName;
		private System.Int32 _extID;
		private System.String _comment;
		private System.DateTime _creationDate;
		private System.DateTime _lastWriteDate;
		private System.Int32 _length;
		private System.Int32 _transactionID;

		#endregion

		#region Constructors

		/// <summary>
		/// Leaves every field at its default; callers fill the row through the setters.
		/// </summary>
		public WorkItemFilesUsedRow_Base()
		{
		}

		#endregion
		
		#region Public Properties
		
		public System.DateTime RemovedDate
		{
			get { return _removedDate; }
			set { _removedDate = value; }
		}

		public System.DateTime AddedDate
		{
			get { return _addedDate; }
			set { _addedDate = value; }
		}

		public System.Int32 FldID
		{
			get { return _fldID; }
			set { _fldID = value; }
		}

		public System.Int32 ID
		{
			get { return _id; }
			set { _id = value; }
		}

		public System.String FilePath
		{
			get { return _filePath; }
			set { _filePath = value; }
		}

		public System.String OriginalName
		{
			get { return _originalName; }
			set { _originalName = value; }
		}

		public System.Int32 ExtID
		{
			get { return _extID; }
			set { _extID = value; }
		}

		public System.String Comment
		{
			get { return _comment; }
			set { _comment = value; }
		}

		public System.DateTime CreationDate
		{
			get { return _creationDate; }
			set { _creationDate = value; }
		}

		public System.DateTime LastWriteDate
		{
			get { return _lastWriteDate; }
			set { _lastWriteDate = value; }
		}

		public System.Int32 Length
		{
			get { return _length; }
			set { _length = value; }
		}

		public System.Int32 TransactionID
		{
			get { return _transactionID; }
			set { _transactionID = value; }
		}

		#endregion
		
		#region ToString
		
		public override string ToString()
		{
			// GetType() returns the runtime derived type, so its name, not this base class name,
			// starts the text.
			System.Text.StringBuilder sb = new System.Text.StringBuilder(GetType().Name);
			sb.Append(':');
			// Each property is written as "  Name=value" in declaration order. Dates use the
			// current culture's default format, and a null string adds nothing after its "=".
			sb.Append("  RemovedDate="); sb.Append(RemovedDate);
			sb.Append("  AddedDate="); sb.Append(AddedDate);
			sb.Append("  FldID="); sb.Append(FldID);
			sb.Append("  ID="); sb.Append(ID);
			sb.Append("  FilePath="); sb.Append(FilePath);
			sb.Append("  OriginalName="); sb.Append(OriginalName);
			sb.Append("  ExtID="); sb.Append(ExtID);
			sb.Append("  Comment="); sb.Append(Comment);
			sb.Append("  CreationDate="); sb.Append(CreationDate);
			sb.Append("  LastWriteDate="); sb.Append(LastWriteDate);
			sb.Append("  Length="); sb.Append(Length);
			sb.Append("  TransactionID="); sb.Append(TransactionID);
			return sb.ToString();
		}

		#endregion
	}
}
#pragma warning restore 1591
