namespace PelteMex.Data.WorkItemDB
{
	using System;
	using System.Text;

	/// <summary>
	///		This is the base class for any <see cref="ADObjectsRow"/> implementation that is
	///		generated.
	/// </summary>
	[Serializable]
	public abstract class ADObjectsRow_Base
	{
		#region Constructors (1)

		/// <summary>
		///	Constructor for ADObjectsRow_Base.
		/// </summary>
		public ADObjectsRow_Base()
		{
		}

		#endregion

		#region Properties (13)

		/// <summary>
		///		Get or set the value for DomainName.
		/// </summary>
		public string DomainName
		{
			get { return _domainName; }
			set { _domainName = value; }
		}

		/// <summary>
		///		Get or set the value for SamAccountName.
		/// </summary>
		public string SamAccountName
		{
			get { return _samAccountName; }
			set { _samAccountName = value; }
		}

		/// <summary>
		///		Get or set the value for MailNickName.
		/// </summary>
		public string MailNickName
		{
			get { return _mailNickName; }
			set { _mailNickName = value; }
		}

		/// <summary>
		///		Get or set the value for Name.
		/// </summary>
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		/// <summary>
		///		Get or set the value for ObjectCategory.
		/// </summary>
		public byte ObjectCategory
		{
			get { return _objectCategory; }
			set { _objectCategory = value; }
		}

		/// <summary>
		///		Get or set the value for ObjectSpecialType.
		/// </summary>
		public byte ObjectSpecialType
		{
			get { return _objectSpecialType; }
			set { _objectSpecialType = value; }
		}

		/// <summary>
		///		Get or set the value for LastSyncUTC.
		/// </summary>
		public DateTime LastSyncUTC
		{
			get { return _lastSyncUTC; }
			set { _lastSyncUTC = value; }
		}

		/// <summary>
		///		Get or set the value for FDeleted.
		/// </summary>
		public bool FDeleted
		{
			get { return _fDeleted; }
			set { _fDeleted = value; }
		}

		/// <summary>
		///		Get or set the value for ObjectSID.
		/// </summary>
		public string ObjectSID
		{
			get { return _objectSID; }
			set { _objectSID = value; }
		}

		/// <summary>
		///		Get or set the value for DisplayName.
		/// </summary>
		public string DisplayName
		{
			get { return _displayName; }
			set { _displayName = value; }
		}

		/// <summary>
		///		Get or set the value for SeqId.
		/// </summary>
		public int SeqId
		{
			get 
			{
				// Reading SeqId while it is marked null throws instead of returning a stale or
				// default 0. Check IsSeqIdNull first.
				if (IsSeqIdNull)
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				return _seqId; 
			}
			set 
			{	
				// Assigning any value, even 0, clears the null flag.
				_seqIdNull = false;
				_seqId = value; 
			}
		}

		/// <summary>
		///		Set whether the value for SeqId should be null on insert or update.
		/// </summary>
		public bool IsSeqIdNull
		{
			get { return _seqIdNull; }
			// Setting this to true does not clear _seqId. The old value comes back if the flag is
			// later set to false.
			set { _seqIdNull = value; }
		}

		/// <summary>
		///		Get or set the value for FProcess.
		/// </summary>
		public bool FProcess
		{
			get { return _fProcess; }
			set { _fProcess = value; }
		}

		#endregion

		#region Object Overrides (1)

		/// <summary>
		///		Gets a string representation of this instance.
		/// </summary>
		public override string ToString()
		{
			StringBuilder builder = new StringBuilder(GetType().Name);
			builder.Append(':');
			builder.Append("  DomainName=");
			builder.Append(DomainName);
			builder.Append("  SamAccountName=");
			builder.Append(SamAccountName);
			builder.Append("  MailNickName=");
			builder.Append(MailNickName);
			builder.Append("  Name=");
			builder.Append(Name);
			builder.Append("  ObjectCategory=");
			builder.Append(ObjectCategory);
			builder.Append("  ObjectSpecialType=");
			builder.Append(ObjectSpecialType);
			builder.Append("  LastSyncUTC=");
			builder.Append(LastSyncUTC);
			builder.Append("  FDeleted=");
			builder.Append(FDeleted);
			builder.Append("  ObjectSID=");
			builder.Append(ObjectSID);
			builder.Append("  DisplayName=");
			builder.Append(DisplayName);
			builder.Append("  SeqId=");
			// SeqId is guarded here because reading it while null would throw inside ToString.
			builder.Append(IsSeqIdNull ? "<NULL>" : SeqId.ToString());
			builder.Append("  FProcess=");
			builder.Append(FProcess);

			return builder.ToString();
		}

		#endregion

		#region Fields (13)

		private string _domainName;
		private string _samAccountName;
		private string _mailNickName;
		private string _name;
		private byte _objectCategory;
		private byte _objectSpecialType;
		private DateTime _lastSyncUTC;
		private bool _fDeleted;
		private string _objectSID;
		private string _displayName;
		private int _seqId;
		private bool _fProcess;
		/// <summary>
		/// A new row starts with SeqId null until a value is assigned.
		/// </summary>
		private bool _seqIdNull = true;

		#endregion
	}
}
