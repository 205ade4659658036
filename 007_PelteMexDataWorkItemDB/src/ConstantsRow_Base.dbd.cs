/*
 * Holds one record's values as an abstract, serializable set of twelve get/set properties that
 * store and return values unchanged, with no null flags or validation, and renders the non-binary
 * values on one line in ToString for diagnostics.
 */
using System;
using System.Text;

#pragma warning disable 1591

namespace PelteMex.Data.WorkItemDB {
	
	/// <summary>
	/// [Serializable] covers every private field below, including both byte arrays; the attribute
	/// is not inherited, so derived row types need their own for serialization to work.
	/// </summary>
	[Serializable()]
	public abstract class ConstantsRow_Base {
		
		private int _constID;
		private string _domainPart;
		private bool _fInTrustedDomain;
		private string _namePart;
		private string _displayPart;
		private string _string;
		private int _changerID;
		private DateTime _addedDate;
		private DateTime _removedDate;
		private string _sid;
		/// <summary>
		/// Both byte-array properties hand out and accept the array reference itself, so a caller
		/// that changes the returned array changes this row's value.
		/// </summary>
		private byte[] _physicalCachestamp;
		private byte[] _cachestamp;
		
		public ConstantsRow_Base() {
		}
		
		public int ConstID {
			get { return _constID; }
			set { _constID = value; }
		}
		
		public string DomainPart {
			get { return _domainPart; }
			set { _domainPart = value; }
		}
		
		public bool FInTrustedDomain {
			get { return _fInTrustedDomain; }
			set { _fInTrustedDomain = value; }
		}
		
		public string NamePart {
			get { return _namePart; }
			set { _namePart = value; }
		}
		
		public string DisplayPart {
			get { return _displayPart; }
			set { _displayPart = value; }
		}
		
		public string String {
			get { return _string; }
			set { _string = value; }
		}
		
		public int ChangerID {
			get { return _changerID; }
			set { _changerID = value; }
		}
		
		public DateTime AddedDate {
			get { return _addedDate; }
			set { _addedDate = value; }
		}
		
		public DateTime RemovedDate {
			get { return _removedDate; }
			set { _removedDate = value; }
		}
		
		public string SID {
			get { return _sid; }
			set { _sid = value; }
		}
		
		public byte[] PhysicalCachestamp {
			get { return _physicalCachestamp; }
			set { _physicalCachestamp = value; }
		}
		
		public byte[] Cachestamp {
			get { return _cachestamp; }
			set { _cachestamp = value; }
		}
		
		/// <summary>
		/// Starts with the runtime type name, so a derived instance prints its own name, then
		/// appends each value after two spaces, as in "TypeName:  ConstID=7  DomainPart=...". A
		/// null string appends nothing, and both cachestamp arrays are left out.
		/// </summary>
		public override string ToString() {
			StringBuilder objectString = new StringBuilder(GetType().Name);
			objectString.Append(':');
			objectString.Append("  ConstID=");
			objectString.Append(ConstID);
			objectString.Append("  DomainPart=");
			objectString.Append(DomainPart);
			objectString.Append("  FInTrustedDomain=");
			objectString.Append(FInTrustedDomain);
			objectString.Append("  NamePart=");
			objectString.Append(NamePart);
			objectString.Append("  DisplayPart=");
			objectString.Append(DisplayPart);
			objectString.Append("  String=");
			objectString.Append(String);
			objectString.Append("  ChangerID=");
			objectString.Append(ChangerID);
			objectString.Append("  AddedDate=");
			objectString.Append(AddedDate);
			objectString.Append("  RemovedDate=");
			objectString.Append(RemovedDate);
			objectString.Append("  SID=");
			objectString.Append(SID);
			return objectString.ToString();
		}
	}
}
