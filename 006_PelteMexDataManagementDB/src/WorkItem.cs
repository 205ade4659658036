/*
 * Holds one work-item record as a plain in-memory object whose public properties read and write
 * private fields one to one. Value-typed columns that can be missing pair each field with a
 * boolean flag that starts true. The setter clears that flag, the getter throws while it is set,
 * and a matching Is...Null property exposes it. ToString walks the properties in declaration order
 * and prints each flagged column as <NULL> when its flag is set, so it never runs a throwing
 * getter. The concrete WorkItemRow adds nothing to the abstract base.
 */
using System;

namespace PelteMex.Data.ManagementDB {
	[Serializable]
	public abstract class WorkItemRow_Base {
		int _notAField;
		/// <summary>
		/// ChangedDate and the other value fields without an ...Null partner have no missing state:
		/// when never assigned they read as their type's default (DateTime.MinValue or 0) and never
		/// throw.
		/// </summary>
		System.DateTime _changedDate;
		int _personId;
		int _areaID;
		int _rev;
		string _state;
		string _reason;
		string _assignedTo;
		string _createdBy;
		int _id;
		/// <summary>
		/// A byte array has no flag; as with the strings, a null reference is its only missing
		/// value.
		/// </summary>
		byte[] _changedOrder;
		System.DateTime _createdDate;
		/// <summary>
		/// Starts true, so a new row reports CreatedDate as missing until something assigns it;
		/// _createdDate itself stays at DateTime.MinValue until then.
		/// </summary>
		bool _createdDateNull = true;
		int _iterationID;
		bool _iterationIDNull = true;
		string _title;
		string _changedBy;
		string _workItemType;
		System.DateTime _fld10002;
		bool _fld10002Null = true;
		System.DateTime _fld10003;
		bool _fld10003Null = true;
		System.DateTime _fld10005;
		bool _fld10005Null = true;
		System.DateTime _fld10008;
		bool _fld10008Null = true;
		int _fld10010;
		bool _fld10010Null = true;
		/// <summary>
		/// String columns have no flag; a null reference is their missing value, and the getters
		/// return it without complaint.
		/// </summary>
		string _fld10011;
		string _fld10012;
		string _fld10013;
		string _fld10014;
		string _fld10015;
		string _fld10016;
		string _fld10017;
		string _fld10009;
		string _fld10001;
		string _fld10006;
		string _fld10007;
		string _fld10004;
		double _fld10020;
		bool _fld10020Null = true;
		double _fld10021;
		bool _fld10021Null = true;
		double _fld10022;
		bool _fld10022Null = true;
		System.DateTime _fld10023;
		bool _fld10023Null = true;
		System.DateTime _fld10024;
		bool _fld10024Null = true;
		string _fld10025;
		string _fld10018;
		string _fld10019;
		int _fld10027;
		bool _fld10027Null = true;
		string _fld10026;
		string _fld10028;
		int _transactionID;
		short _historyType;

		/// <summary>
		/// Leaves every field at its default, so each flagged column begins as missing and each
		/// other field as zero, MinValue or null.
		/// </summary>
		public WorkItemRow_Base() {
		}

		public int NotAField{
			get {
				return _notAField;
			}
			set {
				_notAField = value;
			}
		}
		
		public System.DateTime ChangedDate{
			get {
				return _changedDate;
			}
			set {
				_changedDate = value;
			}
		}
		
		public int PersonId{
			get {
				return _personId;
			}
			set {
				_personId = value;
			}
		}
		
		public int AreaID{
			get {
				return _areaID;
			}
			set {
				_areaID = value;
			}
		}
		
		public int Rev{
			get {
				return _rev;
			}
			set {
				_rev = value;
			}
		}
		
		public string State{
			get {
				return _state;
			}
			set {
				_state = value;
			}
		}
		
		public string Reason{
			get {
				return _reason;
			}
			set {
				_reason = value;
			}
		}
		
		public string AssignedTo{
			get {
				return _assignedTo;
			}
			set {
				_assignedTo = value;
			}
		}
		
		public string CreatedBy{
			get {
				return _createdBy;
			}
			set {
				_createdBy = value;
			}
		}
		
		public int ID{
			get {
				return _id;
			}
			set {
				_id = value;
			}
		}
		
		/// <summary>
		/// The getter hands back the stored array itself, so a caller that edits its bytes changes
		/// this row.
		/// </summary>
		public byte[] ChangedOrder{
			get {
				return _changedOrder;
			}
			set {
				_changedOrder = value;
			}
		}
		
		/// <summary>
		/// Reading while IsCreatedDateNull is true throws InvalidOperationException, so callers
		/// must check the flag first; assigning any value, DateTime.MinValue included, clears the
		/// flag.
		/// </summary>
		public System.DateTime CreatedDate{
			get {
				if (IsCreatedDateNull)
					throw new System.InvalidOperationException("Cannot get value because it is DBNull.");
				return _createdDate;
			}
			set {
				_createdDateNull = false;
				_createdDate = value;
			}
		}
		
		public bool IsCreatedDateNull{
			get {
				return _createdDateNull;
			}
			// Setting true marks the column missing without wiping _createdDate, so setting it
			// back to false makes the getter return the previously stored value, or MinValue if
			// none was ever stored.
			set {
				_createdDateNull = value;
			}
		}
		
		/// <summary>
		/// Same pattern as CreatedDate: a new row throws on read; after IterationID = 5,
		/// IsIterationIDNull is false and the read returns 5.
		/// </summary>
		public int IterationID{
			get {
				if (IsIterationIDNull)
					throw new System.InvalidOperationException("Cannot get value because it is DBNull.");
				return _iterationID;
			}
			set {
				_iterationIDNull = false;
				_iterationID = value;
			}
		}
		
		public bool IsIterationIDNull{
			get {
				return _iterationIDNull;
			}
			set {
				_iterationIDNull = value;
			}
		}
		
		public string Title{
			get {
				return _title;
			}
			set {
				_title = value;
			}
		}
		
		public string ChangedBy{
			get {
				return _changedBy;
			}
			set {
				_changedBy = value;
			}
		}
		
		public string WorkItemType{
			get {
				return _workItemType;
			}
			set {
				_workItemType = value;
			}
		}
		
		/// <summary>
		/// Fld10002, Fld10003, Fld10005, Fld10008, Fld10023 and Fld10024 are nullable DateTime
		/// columns built the same way: a throwing getter, a flag-clearing setter and an Is...Null
		/// twin.
		/// </summary>
		public System.DateTime Fld10002{
			get {
				if (IsFld10002Null)
					throw new System.InvalidOperationException("Cannot get value because it is DBNull.");
				return _fld10002;
			}
			set {
				_fld10002Null = false;
				_fld10002 = value;
			}
		}
		
		public bool IsFld10002Null{
			get {
				return _fld10002Null;
			}
			set {
				_fld10002Null = value;
			}
		}
		
		public System.DateTime Fld10003{
			get {
				if (IsFld10003Null)
					throw new System.InvalidOperationException("Cannot get value because it is DBNull.");
				return _fld10003;
			}
			set {
				_fld10003Null = false;
				_fld10003 = value;
			}
		}
		
		public bool IsFld10003Null{
			get {
				return _fld10003Null;
			}
			set {
				_fld10003Null = value;
			}
		}
		
		public System.DateTime Fld10005{
			get {
				if (IsFld10005Null)
					throw new System.InvalidOperationException("Cannot get value because it is DBNull.");
				return _fld10005;
			}
			set {
				_fld10005Null = false;
				_fld10005 = value;
			}
		}
		
		public bool IsFld10005Null{
			get {
				return _fld10005Null;
			}
			set {
				_fld10005Null = value;
			}
		}
		
		public System.DateTime Fld10008{
			get {
				if (IsFld10008Null)
					throw new System.InvalidOperationException("Cannot get value because it is DBNull.");
				return _fld10008;
			}
			set {
				_fld10008Null = false;
				_fld10008 = value;
			}
		}
		
		public bool IsFld10008Null{
			get {
				return _fld10008Null;
			}
			set {
				_fld10008Null = value;
			}
		}
		
		/// <summary>
		/// An int column with the same flag handling; Fld10027 further down works the same way.
		/// </summary>
		public int Fld10010{
			get {
				if (IsFld10010Null)
					throw new System.InvalidOperationException("Cannot get value because it is DBNull.");
				return _fld10010;
			}
			set {
				_fld10010Null = false;
				_fld10010 = value;
			}
		}
		
		public bool IsFld10010Null{
			get {
				return _fld10010Null;
			}
			set {
				_fld10010Null = value;
			}
		}
		
		public string Fld10011{
			get {
				return _fld10011;
			}
			set {
				_fld10011 = value;
			}
		}
		
		public string Fld10012{
			get {
				return _fld10012;
			}
			set {
				_fld10012 = value;
			}
		}
		
		public string Fld10013{
			get {
				return _fld10013;
			}
			set {
				_fld10013 = value;
			}
		}
		
		public string Fld10014{
			get {
				return _fld10014;
			}
			set {
				_fld10014 = value;
			}
		}
		
		public string Fld10015{
			get {
				return _fld10015;
			}
			set {
				_fld10015 = value;
			}
		}
		
		public string Fld10016{
			get {
				return _fld10016;
			}
			set {
				_fld10016 = value;
			}
		}
		
		public string Fld10017{
			get {
				return _fld10017;
			}
			set {
				_fld10017 = value;
			}
		}
		
		public string Fld10009{
			get {
				return _fld10009;
			}
			set {
				_fld10009 = value;
			}
		}

		public string Fld10001{
			get {
				return _fld10001;
			}
			set {
				_fld10001 = value;
			}
		}
		
		public string Fld10006{
			get {
				return _fld10006;
			}
			set {
				_fld10006 = value;
			}
		}
		
		public string Fld10007{
			get {
				return _fld10007;
			}
			set {
				_fld10007 = value;
			}
		}
		
		public string Fld10004{
			get {
				return _fld10004;
			}
			set {
				_fld10004 = value;
			}
		}
		
		/// <summary>
		/// Fld10020, Fld10021 and Fld10022 are nullable doubles; a stored 0.0 or NaN still counts
		/// as present, since only the flag decides whether the column is missing.
		/// </summary>
		public double Fld10020{
			get {
				if (IsFld10020Null)
					throw new System.InvalidOperationException("Cannot get value because it is DBNull.");
				return _fld10020;
			}
			set {
				_fld10020Null = false;
				_fld10020 = value;
			}
		}
		
		public bool IsFld10020Null{
			get {
				return _fld10020Null;
			}
			set {
				_fld10020Null = value;
			}
		}
		
		public double Fld10021{
			get {
				if (IsFld10021Null)
					throw new System.InvalidOperationException("Cannot get value because it is DBNull.");
				return _fld10021;
			}
			set {
				_fld10021Null = false;
				_fld10021 = value;
			}
		}
		
		public bool IsFld10021Null{
			get {
				return _fld10021Null;
			}
			set {
				_fld10021Null = value;
			}
		}
		
		public double Fld10022{
			get {
				if (IsFld10022Null)
					throw new System.InvalidOperationException("Cannot get value because it is DBNull.");
				return _fld10022;
			}
			set {
				_fld10022Null = false;
				_fld10022 = value;
			}
		}
		
		public bool IsFld10022Null{
			get {
				return _fld10022Null;
			}
			set {
				_fld10022Null = value;
			}
		}
		
		public System.DateTime Fld10023{
			get {
				if (IsFld10023Null)
					throw new System.InvalidOperationException("Cannot get value because it is DBNull.");
				return _fld10023;
			}
			set {
				_fld10023Null = false;
				_fld10023 = value;
			}
		}
		
		public bool IsFld10023Null{
			get {
				return _fld10023Null;
			}
			set {
				_fld10023Null = value;
			}
		}
		
		public System.DateTime Fld10024{
			get {
				if (IsFld10024Null)
					throw new System.InvalidOperationException("Cannot get value because it is DBNull.");
				return _fld10024;
			}
			set {
				_fld10024Null = false;
				_fld10024 = value;
			}
		}
		
		public bool IsFld10024Null{
			get {
				return _fld10024Null;
			}
			set {
				_fld10024Null = value;
			}
		}
		
		public string Fld10025{
			get {
				return _fld10025;
			}
			set {
				_fld10025 = value;
			}
		}
		
		public string Fld10018{
			get {
				return _fld10018;
			}
			set {
				_fld10018 = value;
			}
		}
		
		public string Fld10019{
			get {
				return _fld10019;
			}
			set {
				_fld10019 = value;
			}
		}
		
		public int Fld10027{
			get {
				if (IsFld10027Null)
					throw new System.InvalidOperationException("Cannot get value because it is DBNull.");
				return _fld10027;
			}
			set {
				_fld10027Null = false;
				_fld10027 = value;
			}
		}
		
		public bool IsFld10027Null{
			get {
				return _fld10027Null;
			}
			set {
				_fld10027Null = value;
			}
		}
		
		public string Fld10026{
			get {
				return _fld10026;
			}
			set {
				_fld10026 = value;
			}
		}
		
		public string Fld10028{
			get {
				return _fld10028;
			}
			set {
				_fld10028 = value;
			}
		}

		/// <summary>
		/// There is no flag here either: TransactionID and HistoryType read 0 until assigned.
		/// </summary>
		public int TransactionID{
			get {
				return _transactionID;
			}
			set {
				_transactionID = value;
			}
		}
		
		public short HistoryType{
			get {
				return _historyType;
			}
			set {
				_historyType = value;
			}
		}

		/// <summary>
		/// Builds a one-line dump: the runtime type name (WorkItemRow for the concrete class), a
		/// colon, then two spaces and Name=value for each column in declaration order; ChangedOrder
		/// is not included. DateTime and double values are turned into text with ToString, so their
		/// form follows the current culture.
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder result = new System.Text.StringBuilder(GetType().Name);
			result.Append(":");
			result.Append("  NotAField=");
			result.Append(NotAField);
			result.Append("  ChangedDate=");
			result.Append(ChangedDate);
			result.Append("  PersonId=");
			result.Append(PersonId);
			result.Append("  AreaID=");
			result.Append(AreaID);
			result.Append("  Rev=");
			result.Append(Rev);
			result.Append("  State=");
			// Appending a null string adds nothing, so a missing State shows as "State=" followed
			// directly by the next label.
			result.Append(State);
			result.Append("  Reason=");
			result.Append(Reason);
			result.Append("  AssignedTo=");
			result.Append(AssignedTo);
			result.Append("  CreatedBy=");
			result.Append(CreatedBy);
			result.Append("  ID=");
			result.Append(ID);
			result.Append("  CreatedDate=");
			// The flag is tested before the getter runs because the getter throws on a missing
			// value. An unset CreatedDate prints "CreatedDate=<NULL>", while one set to a date
			// prints that date's ToString text.
			result.Append((IsCreatedDateNull) ? "<NULL>" : CreatedDate.ToString());
			result.Append("  IterationID=");
			result.Append((IsIterationIDNull) ? "<NULL>" : IterationID.ToString());
			result.Append("  Title=");
			result.Append(Title);
			result.Append("  ChangedBy=");
			result.Append(ChangedBy);
			result.Append("  WorkItemType=");
			result.Append(WorkItemType);
			result.Append("  Fld10002=");
			result.Append((IsFld10002Null) ? "<NULL>" : Fld10002.ToString());
			result.Append("  Fld10003=");
			result.Append((IsFld10003Null) ? "<NULL>" : Fld10003.ToString());
			result.Append("  Fld10005=");
			result.Append((IsFld10005Null) ? "<NULL>" : Fld10005.ToString());
			result.Append("  Fld10008=");
			result.Append((IsFld10008Null) ? "<NULL>" : Fld10008.ToString());
			result.Append("  Fld10010=");
			result.Append((IsFld10010Null) ? "<NULL>" : Fld10010.ToString());
			result.Append("  Fld10011=");
			result.Append(Fld10011);
			result.Append("  Fld10012=");
			result.Append(Fld10012);
			result.Append("  Fld10013=");
			result.Append(Fld10013);
			result.Append("  Fld10014=");
			result.Append(Fld10014);
			result.Append("  Fld10015=");
			result.Append(Fld10015);
			result.Append("  Fld10016=");
			result.Append(Fld10016);
			result.Append("  Fld10017=");
			result.Append(Fld10017);
			result.Append("  Fld10009=");
			result.Append(Fld10009);	
			result.Append("  Fld10001=");
			result.Append(Fld10001);
			result.Append("  Fld10006=");
			result.Append(Fld10006);
			result.Append("  Fld10007=");
			result.Append(Fld10007);
			result.Append("  Fld10004=");
			result.Append(Fld10004);
			result.Append("  Fld10020=");
			result.Append((IsFld10020Null) ? "<NULL>" : Fld10020.ToString());
			result.Append("  Fld10021=");
			result.Append((IsFld10021Null) ? "<NULL>" : Fld10021.ToString());
			result.Append("  Fld10022=");
			result.Append((IsFld10022Null) ? "<NULL>" : Fld10022.ToString());
			result.Append("  Fld10023=");
			result.Append((IsFld10023Null) ? "<NULL>" : Fld10023.ToString());
			result.Append("  Fld10024=");
			result.Append((IsFld10024Null) ? "<NULL>" : Fld10024.ToString());
			result.Append("  Fld10025=");
			result.Append(Fld10025);
			result.Append("  Fld10018=");
			result.Append(Fld10018);
			result.Append("  Fld10019=");
			result.Append(Fld10019);
			result.Append("  Fld10027=");
			result.Append((IsFld10027Null) ? "<NULL>" : Fld10027.ToString());
			result.Append("  Fld10026=");
			result.Append(Fld10026);
			result.Append("  Fld10028=");
			result.Append(Fld10028);
			result.Append("  TransactionID=");
			result.Append(TransactionID);
			result.Append("  HistoryType=");
			result.Append(HistoryType);
			return result.ToString();
		}
	}
	
	[Serializable]
	public class WorkItemRow : WorkItemRow_Base
	{
		public WorkItemRow()
		{ }
	}
} // namespace
