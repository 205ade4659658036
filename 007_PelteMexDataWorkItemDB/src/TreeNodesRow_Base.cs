namespace PelteMex.Data.WorkItemDB
{
	#region Using directives

	using System;
	using System.Text;

	#endregion

	/// <summary>
	/// An object representation of the 'TreeNodes' table. [No table description]
	/// </summary>
	[Serializable]
	public abstract class TreeNodesRow_Base
	{
		#region Member Variables

		private int _id;
		private int _typeID;
		private string _name;
		private int _parentID;
		private bool _fAdminOnly;
		private bool _fDeleted;
		private int _newParentID;
		private int _oldParentID;
		/// <summary>
		/// OldParentID, LastSyncUTC and SeqId start as null and keep a separate flag, because a
		/// value type cannot hold a database null.
		/// </summary>
		private bool _oldParentIDNull = true;
		private string _newName;
		private int _newTypeID;
		private string _cSSNodeId;
		private int _structureType;
		private bool _fNewAdminOnly;
		private bool _fNewDeleted;
		private int _changerID;
		private DateTime _changeDate;
		private byte[] _physicalCachestamp;
		private byte[] _cachestamp;
		private byte[] _deletedCachestamp;
		private int _spid;
		private DateTime _lastSyncUTC;
		private bool _lastSyncUTCNull = true;
		private int _seqId;
		private bool _seqIdNull = true;

		#endregion

		#region Constructors

		/// <summary>
		/// Only the three flagged fields start as null; every other field keeps its type default
		/// until set.
		/// </summary>
		public TreeNodesRow_Base()
		{
		}

		#endregion

		#region Properties

		/// <summary>
		/// No description in database.
		/// </summary>
		public int ID
		{
			get { return _id; }
			set { _id = value; }
		}

		/// <summary>
		/// No description in database.
		/// </summary>
		public int TypeID
		{
			get { return _typeID; }
			set { _typeID = value; }
		}

		/// <summary>
		/// No description in database.
		/// </summary>
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		/// <summary>
		/// No description in database.
		/// </summary>
		public int ParentID
		{
			get { return _parentID; }
			set { _parentID = value; }
		}

		/// <summary>
		/// No description in database.
		/// </summary>
		public bool FAdminOnly
		{
			get { return _fAdminOnly; }
			set { _fAdminOnly = value; }
		}

		/// <summary>
		/// No description in database.
		/// </summary>
		public bool FDeleted
		{
			get { return _fDeleted; }
			set { _fDeleted = value; }
		}

		/// <summary>
		/// No description in database.
		/// </summary>
		public int NewParentID
		{
			get { return _newParentID; }
			set { _newParentID = value; }
		}

		/// <summary>
		/// No description in database.
		/// </summary>
		public int OldParentID
		{
			get
			{
				// Reading a value that is still marked null throws instead of returning the stored
				// default.
				if (IsOldParentIDNull)
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				else
					return _oldParentID;
			}
			set
			{
				// Any assignment clears the null flag, including an assignment of zero.
				_oldParentIDNull = false;
				_oldParentID = value;
			}
		}

		/// <summary>
		/// Indicates whether OldParentID is null.
		/// </summary>
		public bool IsOldParentIDNull
		{
			get { return _oldParentIDNull; }
			// Setting the flag back to true hides the stored number without clearing it.
			set { _oldParentIDNull = value; }
		}

		/// <summary>
		/// No description in database.
		/// </summary>
		public string NewName
		{
			get { return _newName; }
			set { _newName = value; }
		}

		/// <summary>
		/// No description in database.
		/// </summary>
		public int NewTypeID
		{
			get { return _newTypeID; }
			set { _newTypeID = value; }
		}

		/// <summary>
		/// No description in database.
		/// </summary>
		public string CSSNodeId
		{
			get { return _cSSNodeId; }
			set { _cSSNodeId = value; }
		}

		/// <summary>
		/// No description in database.
		/// </summary>
		public int StructureType
		{
			get { return _structureType; }
			set { _structureType = value; }
		}

		/// <summary>
		/// No description in database.
		/// </summary>
		public bool FNewAdminOnly
		{
			get { return _fNewAdminOnly; }
			set { _fNewAdminOnly = value; }
		}

		/// <summary>
		/// No description in database.
		/// </summary>
		public bool FNewDeleted
		{
			get { return _fNewDeleted; }
			set { _fNewDeleted = value; }
		}

		/// <summary>
		/// No description in database.
		/// </summary>
		public int ChangerID
		{
			get { return _changerID; }
			set { _changerID = value; }
		}

		/// <summary>
		/// No description in database.
		/// </summary>
		public DateTime ChangeDate
		{
			get { return _changeDate; }
			set { _changeDate = value; }
		}

		/// <summary>
		/// No description in database.
		/// </summary>
		public byte[] PhysicalCachestamp
		{
			get { return _physicalCachestamp; }
			set { _physicalCachestamp = value; }
		}

		/// <summary>
		/// No description in database.
		/// </summary>
		public byte[] Cachestamp
		{
			get { return _cachestamp; }
			set { _cachestamp = value; }
		}

		/// <summary>
		/// No description in database.
		/// </summary>
		public byte[] DeletedCachestamp
		{
			get { return _deletedCachestamp; }
			set { _deletedCachestamp = value; }
		}

		/// <summary>
		/// No description in database.
		/// </summary>
		public int SPID
		{
			get { return _spid; }
			set { _spid = value; }
		}

		/// <summary>
		/// No description in database.
		/// </summary>
		public DateTime LastSyncUTC
		{
			get
			{
				if (IsLastSyncUTCNull)
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				else
					return _lastSyncUTC;
			}
			set
			{
				// Any assignment clears the null flag, including an assignment of
				// DateTime.MinValue.
				_lastSyncUTCNull = false;
				_lastSyncUTC = value;
			}
		}

		/// <summary>
		/// Indicates whether LastSyncUTC is null.
		/// </summary>
		public bool IsLastSyncUTCNull
		{
			get { return _lastSyncUTCNull; }
			set { _lastSyncUTCNull = value; }
		}

		/// <summary>
		/// No description in database.
		/// </summary>
		public int SeqId
		{
			get
			{
				if (IsSeqIdNull)
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				else
					return _seqId;
			}
			set
			{
				// Any assignment clears the null flag, including an assignment of zero.
				_seqIdNull = false;
				_seqId = value;
			}
		}

		/// <summary>
		/// Indicates whether SeqId is null.
		/// </summary>
		public bool IsSeqIdNull
		{
			get { return _seqIdNull; }
			set { _seqIdNull = value; }
		}

		#endregion
		
		#region ToString
		/// <summary>
		/// Returns a readable representation of this instance.
		/// </summary>
		/// <returns>A readable representation of this instance.</returns>
		public override string ToString()
		{
			StringBuilder result = new StringBuilder(GetType().Name);
			result.Append(':');
			result.Append("  ID=");
			result.Append(ID);
			result.Append("  TypeID=");
			result.Append(TypeID);
			result.Append("  Name=");
			result.Append(Name);
			result.Append("  ParentID=");
			result.Append(ParentID);
			result.Append("  FAdminOnly=");
			result.Append(FAdminOnly);
			result.Append("  FDeleted=");
			result.Append(FDeleted);
			result.Append("  NewParentID=");
			result.Append(NewParentID);
			result.Append("  OldParentID=");
			// Flagged fields are checked first, because reading a null value would throw; they
			// print as <NULL>.
			result.Append(IsOldParentIDNull ? "<NULL>" : OldParentID.ToString());
			result.Append("  NewName=");
			result.Append(NewName);
			result.Append("  NewTypeID=");
			result.Append(NewTypeID);
			result.Append("  CSSNodeId=");
			result.Append(CSSNodeId);
			result.Append("  StructureType=");
			result.Append(StructureType);
			result.Append("  FNewAdminOnly=");
			result.Append(FNewAdminOnly);
			result.Append("  FNewDeleted=");
			result.Append(FNewDeleted);
			result.Append("  ChangerID=");
			result.Append(ChangerID);
			result.Append("  ChangeDate=");
			result.Append(ChangeDate);
			result.Append("  SPID=");
			result.Append(SPID);
			result.Append("  LastSyncUTC=");
			result.Append(IsLastSyncUTCNull ? "<NULL>" : LastSyncUTC.ToString());
			result.Append("  SeqId=");
			result.Append(IsSeqIdNull ? "<NULL>" : SeqId.ToString());

			return result.ToString();
		}
		#endregion
	}
}
