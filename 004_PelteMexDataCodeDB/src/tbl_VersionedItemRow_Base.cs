namespace PelteMex.Data.CodeDB
{
	using System;
	using System.Data.SqlClient;
	using System.Text;

	/// <summary>
	/// Represents a single row of data in the vtbl_VersionedItem virtual table.
	/// </summary>
	[Serializable]
	public abstract class tbl_VersionedItemRow_Base
	{
		private int _itemId;
		private int _familyId;
		private byte _itemType;
		private int _branchedFromItemId;
		private int _branchedFromVersion;
		private int _initialVersionFrom;
		private int _tempCorrelationId;

		/// <summary>
		/// Every nullable field starts out as null. A new row reports null for these fields until
		/// each one is assigned.
		/// </summary>
		private bool _familyIdNull = true;
		private bool _branchedFromItemIdNull = true;
		private bool _branchedFromVersionNull = true;
		private bool _initialVersionFromNull = true;
		private bool _tempCorrelationIdNull = true;
	
		/// <summary>
		/// Creates a new <see cref="tbl_VersionedItemRow_Base"/> object.
		/// </summary>
		public tbl_VersionedItemRow_Base()
		{
		}
	
		/// <summary>
		/// Gets or sets the value of the ItemId property.
		/// </summary>
		public int ItemId
		{
			get { return _itemId; }
			set { _itemId = value; }
		}
		/// <summary>
		/// Gets or sets the value of the FamilyId property.
		/// </summary>
		public int FamilyId
		{
			get
			{
				// Reading a field that is marked null throws instead of returning the stored
				// default. Check IsFamilyIdNull first.
				if (IsFamilyIdNull)
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				return _familyId;
			}
			set
			{
				// Assigning a value always clears the null flag. Setting IsFamilyIdNull to true
				// later marks the field null again but keeps the old value in the backing field.
				_familyIdNull = false;
				_familyId = value;
			}
		}

		/// <summary>
		/// Gets or sets a bool value indicating whether the FamilyId property is null.
		/// </summary>
		public bool IsFamilyIdNull
		{
			get { return _familyIdNull; }
			// Setting the flag to false with no value assigned exposes the backing field's default
			// of 0.
			set { _familyIdNull = value; }
		}
		/// <summary>
		/// Gets or sets the value of the ItemType property.
		/// </summary>
		public byte ItemType
		{
			get { return _itemType; }
			set { _itemType = value; }
		}
		/// <summary>
		/// Gets or sets the value of the BranchedFromItemId property.
		/// </summary>
		public int BranchedFromItemId
		{
			get
			{
				// Throws while the field is marked null. Check IsBranchedFromItemIdNull before
				// reading.
				if (IsBranchedFromItemIdNull)
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				return _branchedFromItemId;
			}
			set
			{
				_branchedFromItemIdNull = false;
				_branchedFromItemId = value;
			}
		}

		/// <summary>
		/// Gets or sets a bool value indicating whether the BranchedFromItemId property is null.
		/// </summary>
		public bool IsBranchedFromItemIdNull
		{
			get { return _branchedFromItemIdNull; }
			set { _branchedFromItemIdNull = value; }
		}
		/// <summary>
		/// Gets or sets the value of the BranchedFromVersion property.
		/// </summary>
		public int BranchedFromVersion
		{
			get
			{
				// Throws while the field is marked null. Check IsBranchedFromVersionNull before
				// reading.
				if (IsBranchedFromVersionNull)
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				return _branchedFromVersion;
			}
			set
			{
				_branchedFromVersionNull = false;
				_branchedFromVersion = value;
			}
		}

		/// <summary>
		/// Gets or sets a bool value indicating whether the BranchedFromVersion property is null.
		/// </summary>
		public bool IsBranchedFromVersionNull
		{
			get { return _branchedFromVersionNull; }
			set { _branchedFromVersionNull = value; }
		}
		/// <summary>
		/// Gets or sets the value of the InitialVersionFrom property.
		/// </summary>
		public int InitialVersionFrom
		{
			get
			{
				// Throws while the field is marked null. Check IsInitialVersionFromNull before
				// reading.
				if (IsInitialVersionFromNull)
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				return _initialVersionFrom;
			}
			set
			{
				_initialVersionFromNull = false;
				_initialVersionFrom = value;
			}
		}

		/// <summary>
		/// Gets or sets a bool value indicating whether the InitialVersionFrom property is null.
		/// </summary>
		public bool IsInitialVersionFromNull
		{
			get { return _initialVersionFromNull; }
			set { _initialVersionFromNull = value; }
		}
		/// <summary>
		/// Gets or sets the value of the TempCorrelationId property.
		/// </summary>
		public int TempCorrelationId
		{
			get
			{
				// Throws while the field is marked null. Check IsTempCorrelationIdNull before
				// reading.
				if (IsTempCorrelationIdNull)
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				return _tempCorrelationId;
			}
			set
			{
				_tempCorrelationIdNull = false;
				_tempCorrelationId = value;
			}
		}

		/// <summary>
		/// Gets or sets a bool value indicating whether the TempCorrelationId property is null.
		/// </summary>
		public bool IsTempCorrelationIdNull
		{
			get { return _tempCorrelationIdNull; }
			set { _tempCorrelationIdNull = value; }
		}
	
		/// <summary>
		/// Returns a human-readable representation of the values contained in the <see cref="tbl_VersionedItemRow_Base"/> object.
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder(GetType().Name);
			sb.Append(':');
			sb.Append("  ItemId="); sb.Append(ItemId);
			// The null flag is checked first because the getter would throw. A null field prints
			// as "<NULL>".
			sb.Append("  FamilyId="); sb.Append(IsFamilyIdNull ? "<NULL>" : FamilyId.ToString());
			sb.Append("  ItemType="); sb.Append(ItemType);
			sb.Append("  BranchedFromItemId="); sb.Append(IsBranchedFromItemIdNull ? "<NULL>" : BranchedFromItemId.ToString());
			sb.Append("  BranchedFromVersion="); sb.Append(IsBranchedFromVersionNull ? "<NULL>" : BranchedFromVersion.ToString());
			sb.Append("  InitialVersionFrom="); sb.Append(IsInitialVersionFromNull ? "<NULL>" : InitialVersionFrom.ToString());
			sb.Append("  TempCorrelationId="); sb.Append(IsTempCorrelationIdNull ? "<NULL>" : TempCorrelationId.ToString());
			return sb.ToString();
		}

	}
}
