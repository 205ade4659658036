/*
 * Holds one record of the WorkItemLayout table as plain fields behind get/set properties, with
 * compiler warning 1591 for missing XML comments turned off for the file. OldParentID, LastSyncUTC
 * and SeqId each carry a separate null flag that starts true. Their setters clear the flag, their
 * getters throw InvalidOperationException while it is set, and ToString checks the flag first so
 * it can print <NULL> instead of throwing. Every other property, including the strings and the
 * byte array, stores whatever is assigned without checks.
 */
#pragma warning disable 1591

namespace PelteMex.Data.ManagementDB
{
	/// <summary>
	///  Enables access to the data in the WorkItemLayout table.
	/// </summary>
	[System.Serializable]
	public abstract class WorkItemLayoutRow_Base
	{
		#region Class Members

		private int _id;
		private int _typeID;
		private string _name;
		private int _parentID;
		private bool _fAdminOnly;
		private bool _fDeleted;
		private int _newParentID;
		private int _oldParentID;
		/// <summary>
		/// Starts true, so a new row reads as database NULL for OldParentID until its setter runs;
		/// LastSyncUTC and SeqId follow the same pattern.
		/// </summary>
		private bool _oldParentIDNull = true;
		private string _newName;
		private int _newTypeID;
		private string _cSSNodeId;
		private int _structureType;
		private bool _fNewAdminOnly;
		private bool _fNewDeleted;
		private int _changerID;
		private System.DateTime _changeDate;
		private byte[] _physicalCachestamp;
		private int _spid;
		private System.DateTime _lastSyncUTC;
		private bool _lastSyncUTCNull = true;
		private int _seqId;
		private bool _seqIdNull = true;
		private int _transactionID;

		#endregion

		#region Instantiation

		/// <summary>
		///  Initializes a new instance of the <see cref="WorkItemLayoutRow_Base">WorkItemLayoutRow_Base</see> class.
		/// </summary>
		public WorkItemLayoutRow_Base()
		{
		}

		#endregion

		#region Public Properties

		public int ID
		{
			get { return _id; }
			set { _id = value; }
		}

		public int TypeID
		{
			get { return _typeID; }
			set { _typeID = value; }
		}

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		public int ParentID
		{
			get { return _parentID; }
			set { _parentID = value; }
		}

		public bool FAdminOnly
		{
			get { return _fAdminOnly; }
			set { _fAdminOnly = value; }
		}

		public bool FDeleted
		{
			get { return _fDeleted; }
			set { _fDeleted = value; }
		}

		public int NewParentID
		{
			get { return _newParentID; }
			set { _newParentID = value; }
		}

		public int OldParentID
		{
			get
			{
				// Keeps the default 0 from being read as a real value; callers must test
				// IsOldParentIDNull first or handle the exception.
				if (IsOldParentIDNull)
					throw new System.InvalidOperationException("Cannot get value because it is DBNull.");
				return _oldParentID;
			}
			set
			{
				// Any assignment, zero included, marks the column as holding a value.
				_oldParentIDNull = false;
				_oldParentID = value;
			}
		}

		/// <summary>
		/// Setting this to true does not clear _oldParentID. Setting it to false without assigning
		/// OldParentID makes the getter return the last stored number, or 0 on a new row.
		/// </summary>
		public bool IsOldParentIDNull
		{
			get { return _oldParentIDNull; }
			set { _oldParentIDNull = value; }
		}

		public string NewName
		{
			get { return _newName; }
			set { _newName = value; }
		}

		public int NewTypeID
		{
			get { return _newTypeID; }
			set { _newTypeID = value; }
		}

		public string CSSNodeId
		{
			get { return _cSSNodeId; }
			set { _cSSNodeId = value; }
		}

		public int StructureType
		{
			get { return _structureType; }
			set { _structureType = value; }
		}

		public bool FNewAdminOnly
		{
			get { return _fNewAdminOnly; }
			set { _fNewAdminOnly = value; }
		}

		public bool FNewDeleted
		{
			get { return _fNewDeleted; }
			set { _fNewDeleted = value; }
		}

		public int ChangerID
		{
			get { return _changerID; }
			set { _changerID = value; }
		}

		public System.DateTime ChangeDate
		{
			get { return _changeDate; }
			set { _changeDate = value; }
		}

		/// <summary>
		/// The array reference is stored and returned as is, so changes made through either
		/// reference show up in the row.
		/// </summary>
		public byte[] PhysicalCachestamp
		{
			get { return _physicalCachestamp; }
			set { _physicalCachestamp = value; }
		}

		public int SPID
		{
			get { return _spid; }
			set { _spid = value; }
		}

		public System.DateTime LastSyncUTC
		{
			get
			{
				// Same guard as OldParentID: a new row throws here until LastSyncUTC is assigned,
				// because the flag starts true.
				if (IsLastSyncUTCNull)
					throw new System.InvalidOperationException("Cannot get value because it is DBNull.");
				return _lastSyncUTC;
			}
			set
			{
				_lastSyncUTCNull = false;
				_lastSyncUTC = value;
			}
		}

		public bool IsLastSyncUTCNull
		{
			get { return _lastSyncUTCNull; }
			set { _lastSyncUTCNull = value; }
		}

		public int SeqId
		{
			get
			{
				if (IsSeqIdNull)
					throw new System.InvalidOperationException("Cannot get value because it is DBNull.");
				return _seqId;
			}
			set
			{
				_seqIdNull = false;
				_seqId = value;
			}
		}

		public bool IsSeqIdNull
		{
			get { return _seqIdNull; }
			set { _seqIdNull = value; }
		}

		public int TransactionID
		{
			get { return _transactionID; }
			set { _transactionID = value; }
		}

		public override string ToString()
		{
			System.Text.StringBuilder s = new System.Text.StringBuilder( GetType().Name );
			s.Append( ':' );
			s.Append( "  ID=" ).Append( ID );
			s.Append( "  TypeID=" ).Append( TypeID );
			s.Append( "  Name=" ).Append( Name );
			s.Append( "  ParentID=" ).Append( ParentID );
			s.Append( "  FAdminOnly=" ).Append( FAdminOnly );
			s.Append( "  FDeleted=" ).Append( FDeleted );
			s.Append( "  NewParentID=" ).Append( NewParentID );
			// Each nullable column is written in two steps so the flag is checked before the
			// throwing getter is called; for example, a new row prints OldParentID=<NULL> instead
			// of raising InvalidOperationException.
			s.Append( "  OldParentID=" );
			if (IsOldParentIDNull)
				s.Append( "<NULL>" );
			else
				s.Append( OldParentID );
			s.Append( "  NewName=" ).Append( NewName );
			s.Append( "  NewTypeID=" ).Append( NewTypeID );
			s.Append( "  CSSNodeId=" ).Append( CSSNodeId );
			s.Append( "  StructureType=" ).Append( StructureType );
			s.Append( "  FNewAdminOnly=" ).Append( FNewAdminOnly );
			s.Append( "  FNewDeleted=" ).Append( FNewDeleted );
			s.Append( "  ChangerID=" ).Append( ChangerID );
			s.Append( "  ChangeDate=" ).Append( ChangeDate );
			s.Append( "  SPID=" ).Append( SPID );
			s.Append( "  LastSyncUTC=" );
			if (IsLastSyncUTCNull)
				s.Append( "<NULL>" );
			else
				s.Append( LastSyncUTC );
			s.Append( "  SeqId=" );
			if (IsSeqIdNull)
				s.Append( "<NULL>" );
			else
				s.Append( SeqId );
			// Non-nullable values print as stored, so unset ints show 0, unset DateTimes show
			// DateTime.MinValue, and unset strings append nothing after their label.
			s.Append( "  TransactionID=" ).Append( TransactionID );
			return s.ToString();
		}
		#endregion
	}
}
#pragma warning restore 1591
