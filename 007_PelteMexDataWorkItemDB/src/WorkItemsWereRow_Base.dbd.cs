/*
 * Holds one record's values as an abstract, serializable set of properties, most of which store
 * and return their value unchanged. Thirteen value-type properties (CreatedDate, IterationID and
 * eleven Fld values) carry a companion null flag: the flag starts true, the value setter clears
 * it, and the getter throws while it is set, which models DBNull without nullable types. ToString
 * prints every property except ChangedOrder and substitutes <NULL> for flagged values.
 */
using System;
using System.Text;

#pragma warning disable 1591

namespace PelteMex.Data.WorkItemDB {
	/// <summary>
	/// [Serializable] covers the values and their null flags alike, so a deserialized row keeps
	/// which values are DBNull.
	/// </summary>
	[Serializable()]
	public abstract class WorkItemsWereRow_Base {
		
		/// <summary>
		/// Values without a flag, such as RevisedDate, ChangedDate, AreaID and Rev, read as
		/// DateTime.MinValue or 0 until assigned, and reading them never throws.
		/// </summary>
		private DateTime _revisedDate;
		private int _notAField;
		private DateTime _changedDate;
		private int _personId;
		private DateTime _createdDate;
		private int _areaID;
		private int _rev;
		private string _state;
		private int _iterationID;
		private string _reason;
		private string _title;
		private string _assignedTo;
		private string _createdBy;
		private string _changedBy;
		private int _id;
		/// <summary>
		/// ChangedOrder hands out the stored array reference itself, and it is the one value
		/// ToString leaves out.
		/// </summary>
		private byte[] _changedOrder;
		private string _workItemType;
		private DateTime _fld10002;
		private DateTime _fld10003;
		private DateTime _fld10005;
		private DateTime _fld10008;
		private int _fld10010;
		/// <summary>
		/// The three doubles hold 0 until set, but that 0 cannot be read while their flags are
		/// true.
		/// </summary>
		private double _fld10020;
		private double _fld10021;
		private double _fld10022;
		private DateTime _fld10023;
		private DateTime _fld10024;
		private string _fld10011;
		private string _fld10012;
		private string _fld10013;
		private string _fld10014;
		private string _fld10015;
		private string _fld10016;
		private string _fld10017;
		private string _fld10009;
		private string _fld10001;
		private string _fld10006;
		private string _fld10007;
		private string _fld10004;
		private int _fld10027;
		private string _fld10025;
		private string _fld10018;
		private string _fld10019;
		private string _fld10026;
		private string _fld10028;
		/// <summary>
		/// Each flag starts true, so a new row reports these thirteen values as DBNull until their
		/// setters run.
		/// </summary>
		private bool _createdDateNull = true;
		private bool _iterationIDNull = true;
		private bool _fld10002Null = true;
		private bool _fld10003Null = true;
		private bool _fld10005Null = true;
		private bool _fld10008Null = true;
		private bool _fld10010Null = true;
		private bool _fld10020Null = true;
		private bool _fld10021Null = true;
		private bool _fld10022Null = true;
		private bool _fld10023Null = true;
		private bool _fld10024Null = true;
		private bool _fld10027Null = true;
		
		public WorkItemsWereRow_Base() {
		}
		
		public DateTime RevisedDate {
			get { return _revisedDate; }
			set { _revisedDate = value; }
		}
		
		public int NotAField {
			get { return _notAField; }
			set { _notAField = value; }
		}
		
		public DateTime ChangedDate {
			get { return _changedDate; }
			set { _changedDate = value; }
		}
		
		public int PersonId {
			get { return _personId; }
			set { _personId = value; }
		}
		
		public int AreaID {
			get { return _areaID; }
			set { _areaID = value; }
		}
		
		public int Rev {
			get { return _rev; }
			set { _rev = value; }
		}
		
		/// <summary>
		/// State, Reason, AssignedTo, CreatedBy and the other string properties accept and return
		/// null directly; a null reference is their only way to mark a missing value.
		/// </summary>
		public string State {
			get { return _state; }
			set { _state = value; }
		}
		
		public string Reason {
			get { return _reason; }
			set { _reason = value; }
		}
		
		public string AssignedTo {
			get { return _assignedTo; }
			set { _assignedTo = value; }
		}
		
		public string CreatedBy {
			get { return _createdBy; }
			set { _createdBy = value; }
		}
		
		/// <summary>
		/// ID is a plain int, so on a new row it reads as 0 rather than throwing.
		/// </summary>
		public int ID {
			get { return _id; }
			set { _id = value; }
		}
		
		public byte[] ChangedOrder {
			get { return _changedOrder; }
			set { _changedOrder = value; }
		}
		
		/// <summary>
		/// Getting throws InvalidOperationException while IsCreatedDateNull is true, and setting
		/// stores the value and clears the flag. Check the flag first when the column may be
		/// DBNull.
		/// </summary>
		public DateTime CreatedDate {
			get {
				if (IsCreatedDateNull) {
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				}
				return _createdDate;
			}
			set {
				_createdDateNull = false;
				_createdDate = value;
			}
		}
		
		/// <summary>
		/// Setting this to true marks the value as DBNull without clearing the stored date. Setting
		/// it to false makes the getter return whatever was last stored, or DateTime.MinValue if
		/// nothing was.
		/// </summary>
		public bool IsCreatedDateNull {
			get { return _createdDateNull; }
			set { _createdDateNull = value; }
		}
		
		/// <summary>
		/// Uses the same guard as CreatedDate: a new row throws here until IterationID is assigned,
		/// even though the backing int is 0.
		/// </summary>
		public int IterationID {
			get {
				if (IsIterationIDNull) {
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				}
				return _iterationID;
			}
			set {
				_iterationIDNull = false;
				_iterationID = value;
			}
		}
		
		/// <summary>
		/// Setting this flag to true is the only way to mark IterationID as DBNull again after a
		/// value has been set.
		/// </summary>
		public bool IsIterationIDNull {
			get { return _iterationIDNull; }
			set { _iterationIDNull = value; }
		}
		
		public string Title {
			get { return _title; }
			set { _title = value; }
		}
		
		public string ChangedBy {
			get { return _changedBy; }
			set { _changedBy = value; }
		}
		
		public string WorkItemType {
			get { return _workItemType; }
			set { _workItemType = value; }
		}
		
		/// <summary>
		/// Fld10002 follows the flagged pattern: reads throw until a value is set or IsFld10002Null
		/// is set to false.
		/// </summary>
		public DateTime Fld10002 {
			get {
				if (IsFld10002Null) {
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				}
				return _fld10002;
			}
			set {
				_fld10002Null = false;
				_fld10002 = value;
			}
		}
		
		public bool IsFld10002Null {
			get { return _fld10002Null; }
			set { _fld10002Null = value; }
		}
		
		/// <summary>
		/// After IsFld10003Null is set back to true, the earlier date is kept but can no longer be
		/// read through Fld10003.
		/// </summary>
		public DateTime Fld10003 {
			get {
				if (IsFld10003Null) {
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				}
				return _fld10003;
			}
			set {
				_fld10003Null = false;
				_fld10003 = value;
			}
		}
		
		public bool IsFld10003Null {
			get { return _fld10003Null; }
			set { _fld10003Null = value; }
		}
		
		public DateTime Fld10005 {
			get {
				if (IsFld10005Null) {
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				}
				return _fld10005;
			}
			set {
				_fld10005Null = false;
				_fld10005 = value;
			}
		}
		
		public bool IsFld10005Null {
			get { return _fld10005Null; }
			set { _fld10005Null = value; }
		}
		
		/// <summary>
		/// Fld10008 uses the same guard, which is why ToString checks IsFld10008Null before reading
		/// it.
		/// </summary>
		public DateTime Fld10008 {
			get {
				if (IsFld10008Null) {
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				}
				return _fld10008;
			}
			set {
				_fld10008Null = false;
				_fld10008 = value;
			}
		}
		
		public bool IsFld10008Null {
			get { return _fld10008Null; }
			set { _fld10008Null = value; }
		}
		
		/// <summary>
		/// For the int Fld10010, an unset value throws rather than returning 0.
		/// </summary>
		public int Fld10010 {
			get {
				if (IsFld10010Null) {
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				}
				return _fld10010;
			}
			set {
				_fld10010Null = false;
				_fld10010 = value;
			}
		}
		
		public bool IsFld10010Null {
			get { return _fld10010Null; }
			set { _fld10010Null = value; }
		}
		
		/// <summary>
		/// Fld10020, Fld10021 and Fld10022 each have their own flag, so setting one leaves the
		/// others DBNull.
		/// </summary>
		public double Fld10020 {
			get {
				if (IsFld10020Null) {
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				}
				return _fld10020;
			}
			set {
				_fld10020Null = false;
				_fld10020 = value;
			}
		}
		
		public bool IsFld10020Null {
			get { return _fld10020Null; }
			set { _fld10020Null = value; }
		}
		
		public double Fld10021 {
			get {
				if (IsFld10021Null) {
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				}
				return _fld10021;
			}
			set {
				_fld10021Null = false;
				_fld10021 = value;
			}
		}
		
		public bool IsFld10021Null {
			get { return _fld10021Null; }
			set { _fld10021Null = value; }
		}
		
		public double Fld10022 {
			get {
				if (IsFld10022Null) {
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				}
				return _fld10022;
			}
			set {
				_fld10022Null = false;
				_fld10022 = value;
			}
		}
		
		public bool IsFld10022Null {
			get { return _fld10022Null; }
			set { _fld10022Null = value; }
		}
		
		/// <summary>
		/// Fld10023 and Fld10024 are guarded DateTimes that work like Fld10002.
		/// </summary>
		public DateTime Fld10023 {
			get {
				if (IsFld10023Null) {
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				}
				return _fld10023;
			}
			set {
				_fld10023Null = false;
				_fld10023 = value;
			}
		}
		
		public bool IsFld10023Null {
			get { return _fld10023Null; }
			set { _fld10023Null = value; }
		}
		
		public DateTime Fld10024 {
			get {
				if (IsFld10024Null) {
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				}
				return _fld10024;
			}
			set {
				_fld10024Null = false;
				_fld10024 = value;
			}
		}
		
		public bool IsFld10024Null {
			get { return _fld10024Null; }
			set { _fld10024Null = value; }
		}
		
		/// <summary>
		/// The string Fld values have no flag: null stands for a missing value, and reading one
		/// never throws.
		/// </summary>
		public string Fld10011 {
			get { return _fld10011; }
			set { _fld10011 = value; }
		}
		
		public string Fld10012 {
			get { return _fld10012; }
			set { _fld10012 = value; }
		}
		
		public string Fld10013 {
			get { return _fld10013; }
			set { _fld10013 = value; }
		}
		
		public string Fld10014 {
			get { return _fld10014; }
			set { _fld10014 = value; }
		}
		
		public string Fld10015 {
			get { return _fld10015; }
			set { _fld10015 = value; }
		}
		
		public string Fld10016 {
			get { return _fld10016; }
			set { _fld10016 = value; }
		}
		
		public string Fld10017 {
			get { return _fld10017; }
			set { _fld10017 = value; }
		}
		
		public string Fld10009 {
			get { return _fld10009; }
			set { _fld10009 = value; }
		}
		
		public string Fld10001 {
			get { return _fld10001; }
			set { _fld10001 = value; }
		}
		
		public string Fld10006 {
			get { return _fld10006; }
			set { _fld10006 = value; }
		}
		
		public string Fld10007 {
			get { return _fld10007; }
			set { _fld10007 = value; }
		}
		
		public string Fld10004 {
			get { return _fld10004; }
			set { _fld10004 = value; }
		}
		
		/// <summary>
		/// Among the Fld properties declared from here on, Fld10027 is the only flagged one; its
		/// getter throws until a value is assigned.
		/// </summary>
		public int Fld10027 {
			get {
				if (IsFld10027Null) {
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				}
				return _fld10027;
			}
			set {
				_fld10027Null = false;
				_fld10027 = value;
			}
		}
		
		public bool IsFld10027Null {
			get { return _fld10027Null; }
			set { _fld10027Null = value; }
		}
		
		public string Fld10025 {
			get { return _fld10025; }
			set { _fld10025 = value; }
		}
		
		public string Fld10018 {
			get { return _fld10018; }
			set { _fld10018 = value; }
		}
		
		public string Fld10019 {
			get { return _fld10019; }
			set { _fld10019 = value; }
		}
		
		public string Fld10026 {
			get { return _fld10026; }
			set { _fld10026 = value; }
		}
		
		public string Fld10028 {
			get { return _fld10028; }
			set { _fld10028 = value; }
		}
		
		/// <summary>
		/// Starts with the runtime type name and appends each value after two spaces, in an order
		/// of its own rather than declaration order. Each flag is tested before its value, so
		/// ToString never reaches a throwing getter.
		/// </summary>
		public override string ToString() {
			StringBuilder objectString = new StringBuilder(GetType().Name);
			objectString.Append(':');
			objectString.Append("  RevisedDate=");
			objectString.Append(RevisedDate);
			objectString.Append("  NotAField=");
			objectString.Append(NotAField);
			objectString.Append("  ChangedDate=");
			objectString.Append(ChangedDate);
			objectString.Append("  PersonId=");
			objectString.Append(PersonId);
			objectString.Append("  AreaID=");
			objectString.Append(AreaID);
			objectString.Append("  Rev=");
			objectString.Append(Rev);
			objectString.Append("  State=");
			objectString.Append(State);
			objectString.Append("  Reason=");
			objectString.Append(Reason);
			objectString.Append("  AssignedTo=");
			objectString.Append(AssignedTo);
			objectString.Append("  CreatedBy=");
			objectString.Append(CreatedBy);
			objectString.Append("  ID=");
			objectString.Append(ID);
			objectString.Append("  CreatedDate=");
			// The (object) cast gives both branches of the conditional a common type, so either
			// "<NULL>" or the boxed date goes to Append(object). An unset CreatedDate prints "
			// CreatedDate=<NULL>".
			objectString.Append(IsCreatedDateNull ? (object) "<NULL>" : CreatedDate);
			objectString.Append("  IterationID=");
			objectString.Append(IsIterationIDNull ? (object) "<NULL>" : IterationID);
			objectString.Append("  Title=");
			objectString.Append(Title);
			objectString.Append("  ChangedBy=");
			objectString.Append(ChangedBy);
			objectString.Append("  WorkItemType=");
			objectString.Append(WorkItemType);
			objectString.Append("  Fld10002=");
			objectString.Append(IsFld10002Null ? (object) "<NULL>" : Fld10002);
			objectString.Append("  Fld10003=");
			objectString.Append(IsFld10003Null ? (object) "<NULL>" : Fld10003);
			objectString.Append("  Fld10005=");
			objectString.Append(IsFld10005Null ? (object) "<NULL>" : Fld10005);
			objectString.Append("  Fld10008=");
			objectString.Append(IsFld10008Null ? (object) "<NULL>" : Fld10008);
			objectString.Append("  Fld10010=");
			objectString.Append(IsFld10010Null ? (object) "<NULL>" : Fld10010);
			objectString.Append("  Fld10011=");
			objectString.Append(Fld10011);
			objectString.Append("  Fld10012=");
			objectString.Append(Fld10012);
			objectString.Append("  Fld10013=");
			objectString.Append(Fld10013);
			objectString.Append("  Fld10014=");
			objectString.Append(Fld10014);
			objectString.Append("  Fld10015=");
			objectString.Append(Fld10015);
			objectString.Append("  Fld10016=");
			objectString.Append(Fld10016);
			objectString.Append("  Fld10017=");
			objectString.Append(Fld10017);
			objectString.Append("  Fld10009=");
			objectString.Append(Fld10009);
			objectString.Append("  Fld10001=");
			objectString.Append(Fld10001);
			objectString.Append("  Fld10006=");
			objectString.Append(Fld10006);
			objectString.Append("  Fld10007=");
			objectString.Append(Fld10007);
			objectString.Append("  Fld10004=");
			objectString.Append(Fld10004);
			objectString.Append("  Fld10020=");
			// The doubles are printed through the same boxing, after the string Fld values.
			objectString.Append(IsFld10020Null ? (object) "<NULL>" : Fld10020);
			objectString.Append("  Fld10021=");
			objectString.Append(IsFld10021Null ? (object) "<NULL>" : Fld10021);
			objectString.Append("  Fld10022=");
			objectString.Append(IsFld10022Null ? (object) "<NULL>" : Fld10022);
			objectString.Append("  Fld10023=");
			objectString.Append(IsFld10023Null ? (object) "<NULL>" : Fld10023);
			objectString.Append("  Fld10024=");
			objectString.Append(IsFld10024Null ? (object) "<NULL>" : Fld10024);
			objectString.Append("  Fld10025=");
			objectString.Append(Fld10025);
			objectString.Append("  Fld10018=");
			objectString.Append(Fld10018);
			objectString.Append("  Fld10019=");
			objectString.Append(Fld10019);
			objectString.Append("  Fld10027=");
			objectString.Append(IsFld10027Null ? (object) "<NULL>" : Fld10027);
			objectString.Append("  Fld10026=");
			objectString.Append(Fld10026);
			// A null string appends nothing, so an unset Fld10028 ends the output with
			// "Fld10028=".
			objectString.Append("  Fld10028=");
			objectString.Append(Fld10028);
			return objectString.ToString();
		}
	}
}
