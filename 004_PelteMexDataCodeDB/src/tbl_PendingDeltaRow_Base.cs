/*
 * Serializable data holder for one record with an item id, old and new version numbers, a creation
 * date and two nullable ints. The nullable columns TempFileId and Retries each pair a value field
 * with a boolean flag. The getter checks the flag, the setter clears it, and ToString reads the
 * flags so it never calls a throwing getter.
 */
using System;
using System.Text;

namespace PelteMex.Data.CodeDB
{
	[Serializable]
	public abstract class tbl_PendingDeltaRow_Base
	{
		private int _itemId;
		private int _versionOld;
		private int _versionNew;
		private DateTime _creationDate;
		private int _tempFileId;
		private int _retries;
		/// <summary>
		/// Both flags start true, so a fresh row reports TempFileId and Retries as null. Reading
		/// either one throws until a value is assigned.
		/// </summary>
		private bool _tempFileIdNull = true;
		private bool _retriesNull = true;

		public tbl_PendingDeltaRow_Base()
		{
		}

		public int ItemId
		{ 
			get { return _itemId; }
			set { _itemId = value; }
		}

		public int VersionOld
		{ 
			get { return _versionOld; }
			set { _versionOld = value; }
		}

		public int VersionNew
		{ 
			get { return _versionNew; }
			set { _versionNew = value; }
		}

		public DateTime CreationDate
		{ 
			get { return _creationDate; }
			set { _creationDate = value; }
		}

		public int TempFileId
		{ 
			// Throws rather than returning a default while the flag is set, so callers must test
			// IsTempFileIdNull first. Assigning any value, including 0, marks the column present.
			get { if (IsTempFileIdNull) throw new InvalidOperationException("Cannot get value because it is DBNull."); return _tempFileId; }
			set { _tempFileIdNull = false; _tempFileId = value; }
		}

		public bool IsTempFileIdNull
		{
			get { return _tempFileIdNull; }
			// Setting true hides the stored number without clearing it. Setting false without
			// assigning exposes whatever _tempFileId holds, which is 0 on a new row.
			set { _tempFileIdNull = value; }
		}

		public int Retries
		{ 
			get { if (IsRetriesNull) throw new InvalidOperationException("Cannot get value because it is DBNull."); return _retries; }
			// Follows the same flag rule as TempFileId: the getter throws while IsRetriesNull is
			// true, and any assignment clears the flag.
			set { _retriesNull = false; _retries = value; }
		}

		public bool IsRetriesNull
		{
			get { return _retriesNull; }
			set { _retriesNull = value; }
		}

		public override string ToString()
		{
			StringBuilder builder = new StringBuilder(this.GetType().Name);
			builder.Append(':');

			builder.Append("  ItemId="); builder.Append(ItemId);
			builder.Append("  VersionOld="); builder.Append(VersionOld);
			builder.Append("  VersionNew="); builder.Append(VersionNew);
			builder.Append("  CreationDate="); builder.Append(CreationDate);
			// The null flags are tested before the getters are called, since those getters would
			// throw on a null column. The cast to object lets both branches share one Append
			// overload, printing "<NULL>" or the number.
			builder.Append("  TempFileId="); builder.Append(IsTempFileIdNull ? "<NULL>" : (object)TempFileId);
			builder.Append("  Retries="); builder.Append(IsRetriesNull ? "<NULL>" : (object)Retries);

			return builder.ToString();
		}
	}
}
