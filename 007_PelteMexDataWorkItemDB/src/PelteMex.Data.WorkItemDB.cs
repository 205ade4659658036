/*
 * Holds in-memory row objects for work item tracking tables, and thin collection types bound to a
 * TfsWorkItemTracking instance. The two row base classes here keep one private field per column
 * behind plain get/set properties. Value-type columns that may be database NULL also get a bool
 * flag that starts true. While the flag is set, the value getter throws; assigning a value clears
 * the flag. Each base class's ToString walks the columns in field order and prints "<NULL>" for
 * flagged columns instead of reading them. The concrete row classes add only a public
 * parameterless constructor, and the collection classes add only an internal constructor that
 * hands the database object to their base.
 */
using System;
using System.Text;
using System.Data.Common;
namespace PelteMex.Data.WorkItemDB
{
	/// <summary>
	/// Abstract, so instances come from derived rows such as WorkItemsAreRow. [Serializable] puts
	/// every private field, including each null flag, into the serialized state, so renaming or
	/// retyping a field changes that format.
	/// </summary>
	[Serializable()]
	public abstract class WorkItemsAreRow_Base
	{

		#region Column Private Fields

		/// <summary>
		/// Columns without a companion Null flag, like this one, are never treated as NULL: a new
		/// row simply holds the type default, 0 here.
		/// </summary>
		private int _notAField;

		/// <summary>
		/// No flag, so a row whose ChangedDate was never set reports DateTime.MinValue, and
		/// ToString prints that date as a value.
		/// </summary>
		private DateTime _changedDate;

		private int _personId;

		private int _areaID;

		private int _rev;

		private string _state;

		private string _reason;

		private string _assignedTo;

		private string _createdBy;

		private int _id;

		/// <summary>
		/// Stored by reference: the property hands out and accepts the array itself, so a caller
		/// who changes the array's contents changes the row's data.
		/// </summary>
		private Byte[] _changedOrder;

		/// <summary>
		/// Null flag for _createdDate. It starts true, so a freshly built row reports CreatedDate
		/// as NULL until a date is assigned. Flag and value are separate fields, and only the
		/// CreatedDate setter updates both together.
		/// </summary>
		private bool _createdDateNull = true;

		private DateTime _createdDate;

		private bool _iterationIDNull = true;

		private int _iterationID;

		private string _title;

		private string _changedBy;

		private string _workItemType;

		/// <summary>
		/// Each Fld100xx column with a Null flag holds a value type (DateTime, int or double) that
		/// may be NULL. The string columns carry no flag and use a null reference instead.
		/// </summary>
		private bool _fld10002Null = true;

		private DateTime _fld10002;

		private bool _fld10003Null = true;

		private DateTime _fld10003;

		private bool _fld10005Null = true;

		private DateTime _fld10005;

		private bool _fld10008Null = true;

		private DateTime _fld10008;

		private bool _fld10010Null = true;

		private int _fld10010;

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

		/// <summary>
		/// The three double columns Fld10020, Fld10021 and Fld10022 each start flagged as NULL,
		/// like the DateTime and int columns above.
		/// </summary>
		private bool _fld10020Null = true;

		private double _fld10020;

		private bool _fld10021Null = true;

		private double _fld10021;

		private bool _fld10022Null = true;

		private double _fld10022;

		private bool _fld10023Null = true;

		private DateTime _fld10023;

		private bool _fld10024Null = true;

		private DateTime _fld10024;

		private string _fld10025;

		private string _fld10018;

		private string _fld10019;

		/// <summary>
		/// _fld10027 is the second flagged int column after _fld10010. Both read back 0 if their
		/// flag is cleared by hand without a value ever being assigned.
		/// </summary>
		private bool _fld10027Null = true;

		private int _fld10027;

		private string _fld10026;

		private string _fld10028;
		#endregion Column Private Fields

		#region Column Properties

		/// <summary>
		/// Plain pass-through with no null handling. This and every other unflagged property
		/// returns whatever was last assigned, or the type default.
		/// </summary>
		public int NotAField
		{
			get
			{
				return this._notAField;
			}
			set
			{
				this._notAField = value;
			}
		}

		public DateTime ChangedDate
		{
			get
			{
				return this._changedDate;
			}
			set
			{
				this._changedDate = value;
			}
		}

		public int PersonId
		{
			get
			{
				return this._personId;
			}
			set
			{
				this._personId = value;
			}
		}

		public int AreaID
		{
			get
			{
				return this._areaID;
			}
			set
			{
				this._areaID = value;
			}
		}

		public int Rev
		{
			get
			{
				return this._rev;
			}
			set
			{
				this._rev = value;
			}
		}

		public string State
		{
			get
			{
				return this._state;
			}
			set
			{
				this._state = value;
			}
		}

		public string Reason
		{
			get
			{
				return this._reason;
			}
			set
			{
				this._reason = value;
			}
		}

		public string AssignedTo
		{
			get
			{
				return this._assignedTo;
			}
			set
			{
				this._assignedTo = value;
			}
		}

		public string CreatedBy
		{
			get
			{
				return this._createdBy;
			}
			set
			{
				this._createdBy = value;
			}
		}

		public int ID
		{
			get
			{
				return this._id;
			}
			set
			{
				this._id = value;
			}
		}

		/// <summary>
		/// Returns the stored array itself, not a copy; null until assigned.
		/// </summary>
		public byte[] ChangedOrder
		{
			get
			{
				return this._changedOrder;
			}
			set
			{
				this._changedOrder = value;
			}
		}

		/// <summary>
		/// Reading before any assignment throws InvalidOperationException rather than returning
		/// default(DateTime). Test IsCreatedDateNull first, as ToString does.
		/// </summary>
		public DateTime CreatedDate
		{
			get
			{
				if(this.IsCreatedDateNull)
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				return this._createdDate;
			}
			set
			{
				// The flag is cleared on every assignment, so storing DateTime.MinValue still
				// marks the column as having a value.
				this._createdDateNull = false;
				this._createdDate = value;
			}
		}

		/// <summary>
		/// Writable in both directions. Setting true hides the stored date without erasing it.
		/// Setting false before any assignment makes the getter return DateTime.MinValue. Example:
		/// assign CreatedDate = d, set this to true (getter throws), then set it back to false, and
		/// the getter returns d again.
		/// </summary>
		public bool IsCreatedDateNull
		{
			get
			{
				return this._createdDateNull;
			}
			set
			{
				this._createdDateNull = value;
			}
		}

		/// <summary>
		/// Same pattern as CreatedDate, for an int. Before assignment the getter throws; if
		/// IsIterationIDNull is set false without an assignment, the getter returns 0.
		/// </summary>
		public int IterationID
		{
			get
			{
				if(this.IsIterationIDNull)
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				return this._iterationID;
			}
			set
			{
				// The flag is cleared before the value is stored, which keeps the pair consistent
				// after any IterationID assignment, including 0.
				this._iterationIDNull = false;
				this._iterationID = value;
			}
		}

		public bool IsIterationIDNull
		{
			get
			{
				return this._iterationIDNull;
			}
			set
			{
				this._iterationIDNull = value;
			}
		}

		public string Title
		{
			get
			{
				return this._title;
			}
			set
			{
				this._title = value;
			}
		}

		public string ChangedBy
		{
			get
			{
				return this._changedBy;
			}
			set
			{
				this._changedBy = value;
			}
		}

		public string WorkItemType
		{
			get
			{
				return this._workItemType;
			}
			set
			{
				this._workItemType = value;
			}
		}

		/// <summary>
		/// First flagged DateTime column. Fld10003, Fld10005, Fld10008, Fld10023 and Fld10024
		/// behave the same way, each through its own Is...Null flag.
		/// </summary>
		public DateTime Fld10002
		{
			get
			{
				if(this.IsFld10002Null)
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				return this._fld10002;
			}
			set
			{
				this._fld10002Null = false;
				this._fld10002 = value;
			}
		}

		public bool IsFld10002Null
		{
			get
			{
				return this._fld10002Null;
			}
			set
			{
				this._fld10002Null = value;
			}
		}

		public DateTime Fld10003
		{
			get
			{
				if(this.IsFld10003Null)
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				return this._fld10003;
			}
			set
			{
				this._fld10003Null = false;
				this._fld10003 = value;
			}
		}

		public bool IsFld10003Null
		{
			get
			{
				return this._fld10003Null;
			}
			set
			{
				this._fld10003Null = value;
			}
		}

		public DateTime Fld10005
		{
			get
			{
				if(this.IsFld10005Null)
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				return this._fld10005;
			}
			set
			{
				this._fld10005Null = false;
				this._fld10005 = value;
			}
		}

		public bool IsFld10005Null
		{
			get
			{
				return this._fld10005Null;
			}
			set
			{
				this._fld10005Null = value;
			}
		}

		public DateTime Fld10008
		{
			get
			{
				if(this.IsFld10008Null)
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				return this._fld10008;
			}
			set
			{
				this._fld10008Null = false;
				this._fld10008 = value;
			}
		}

		public bool IsFld10008Null
		{
			get
			{
				return this._fld10008Null;
			}
			set
			{
				this._fld10008Null = value;
			}
		}

		/// <summary>
		/// Flagged int column, behaving like IterationID. Fld10027 follows the same rule.
		/// </summary>
		public int Fld10010
		{
			get
			{
				if(this.IsFld10010Null)
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				return this._fld10010;
			}
			set
			{
				this._fld10010Null = false;
				this._fld10010 = value;
			}
		}

		public bool IsFld10010Null
		{
			get
			{
				return this._fld10010Null;
			}
			set
			{
				this._fld10010Null = value;
			}
		}

		/// <summary>
		/// String columns have no flag; NULL here is just a null reference, which the getter
		/// returns without throwing.
		/// </summary>
		public string Fld10011
		{
			get
			{
				return this._fld10011;
			}
			set
			{
				this._fld10011 = value;
			}
		}

		public string Fld10012
		{
			get
			{
				return this._fld10012;
			}
			set
			{
				this._fld10012 = value;
			}
		}

		public string Fld10013
		{
			get
			{
				return this._fld10013;
			}
			set
			{
				this._fld10013 = value;
			}
		}

		public string Fld10014
		{
			get
			{
				return this._fld10014;
			}
			set
			{
				this._fld10014 = value;
			}
		}

		public string Fld10015
		{
			get
			{
				return this._fld10015;
			}
			set
			{
				this._fld10015 = value;
			}
		}

		public string Fld10016
		{
			get
			{
				return this._fld10016;
			}
			set
			{
				this._fld10016 = value;
			}
		}

		public string Fld10017
		{
			get
			{
				return this._fld10017;
			}
			set
			{
				this._fld10017 = value;
			}
		}

		public string Fld10009
		{
			get
			{
				return this._fld10009;
			}
			set
			{
				this._fld10009 = value;
			}
		}

		public string Fld10001
		{
			get
			{
				return this._fld10001;
			}
			set
			{
				this._fld10001 = value;
			}
		}

		public string Fld10006
		{
			get
			{
				return this._fld10006;
			}
			set
			{
				this._fld10006 = value;
			}
		}

		public string Fld10007
		{
			get
			{
				return this._fld10007;
			}
			set
			{
				this._fld10007 = value;
			}
		}

		public string Fld10004
		{
			get
			{
				return this._fld10004;
			}
			set
			{
				this._fld10004 = value;
			}
		}

		/// <summary>
		/// Flagged double. Before assignment the getter throws; clearing IsFld10020Null by hand
		/// without assigning yields 0.0. Fld10021 and Fld10022 work the same way.
		/// </summary>
		public double Fld10020
		{
			get
			{
				if(this.IsFld10020Null)
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				return this._fld10020;
			}
			set
			{
				this._fld10020Null = false;
				this._fld10020 = value;
			}
		}

		public bool IsFld10020Null
		{
			get
			{
				return this._fld10020Null;
			}
			set
			{
				this._fld10020Null = value;
			}
		}

		public double Fld10021
		{
			get
			{
				if(this.IsFld10021Null)
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				return this._fld10021;
			}
			set
			{
				this._fld10021Null = false;
				this._fld10021 = value;
			}
		}

		public bool IsFld10021Null
		{
			get
			{
				return this._fld10021Null;
			}
			set
			{
				this._fld10021Null = value;
			}
		}

		public double Fld10022
		{
			get
			{
				if(this.IsFld10022Null)
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				return this._fld10022;
			}
			set
			{
				this._fld10022Null = false;
				this._fld10022 = value;
			}
		}

		public bool IsFld10022Null
		{
			get
			{
				return this._fld10022Null;
			}
			set
			{
				this._fld10022Null = value;
			}
		}

		public DateTime Fld10023
		{
			get
			{
				if(this.IsFld10023Null)
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				return this._fld10023;
			}
			set
			{
				this._fld10023Null = false;
				this._fld10023 = value;
			}
		}

		public bool IsFld10023Null
		{
			get
			{
				return this._fld10023Null;
			}
			set
			{
				this._fld10023Null = value;
			}
		}

		public DateTime Fld10024
		{
			get
			{
				if(this.IsFld10024Null)
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				return this._fld10024;
			}
			set
			{
				this._fld10024Null = false;
				this._fld10024 = value;
			}
		}

		public bool IsFld10024Null
		{
			get
			{
				return this._fld10024Null;
			}
			set
			{
				this._fld10024Null = value;
			}
		}

		public string Fld10025
		{
			get
			{
				return this._fld10025;
			}
			set
			{
				this._fld10025 = value;
			}
		}

		public string Fld10018
		{
			get
			{
				return this._fld10018;
			}
			set
			{
				this._fld10018 = value;
			}
		}

		public string Fld10019
		{
			get
			{
				return this._fld10019;
			}
			set
			{
				this._fld10019 = value;
			}
		}

		public int Fld10027
		{
			get
			{
				if(this.IsFld10027Null)
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				return this._fld10027;
			}
			set
			{
				this._fld10027Null = false;
				this._fld10027 = value;
			}
		}

		public bool IsFld10027Null
		{
			get
			{
				return this._fld10027Null;
			}
			set
			{
				this._fld10027Null = value;
			}
		}

		public string Fld10026
		{
			get
			{
				return this._fld10026;
			}
			set
			{
				this._fld10026 = value;
			}
		}

		public string Fld10028
		{
			get
			{
				return this._fld10028;
			}
			set
			{
				this._fld10028 = value;
			}
		}
		#endregion Column Properties

		#region ToString

		/// <summary>
		/// Builds a single line, "TypeName:  Col=value  Col=value ...", in field order. Flagged
		/// columns are tested before their getters run, so ToString never reaches the DBNull
		/// exception, even on a brand-new row.
		/// </summary>
		public override string ToString()
		{
			// GetType() gives the runtime type, so an instance of WorkItemsAreRow prints
			// "WorkItemsAreRow:", not the base class name.
			StringBuilder builder = new StringBuilder(this.GetType().Name);
			builder.Append(':');
    		builder.Append("  NotAField=");
			builder.Append(this.NotAField);
    		builder.Append("  ChangedDate=");
			// Unflagged value columns go through StringBuilder.Append overloads, which format with
			// the current culture.
			builder.Append(this.ChangedDate);
    		builder.Append("  PersonId=");
			builder.Append(this.PersonId);
    		builder.Append("  AreaID=");
			builder.Append(this.AreaID);
    		builder.Append("  Rev=");
			builder.Append(this.Rev);
    		builder.Append("  State=");
			// Appending a null string adds nothing, so a missing State shows as "  State="
			// followed directly by the next label.
			builder.Append(this.State);
    		builder.Append("  Reason=");
			builder.Append(this.Reason);
    		builder.Append("  AssignedTo=");
			builder.Append(this.AssignedTo);
    		builder.Append("  CreatedBy=");
			builder.Append(this.CreatedBy);
    		builder.Append("  ID=");
			// ChangedOrder sits between ID and CreatedDate in the field list but is not appended,
			// so the output moves from ID straight to CreatedDate.
			builder.Append(this.ID);
			builder.Append("  CreatedDate=");
    		// The flag picks either "<NULL>" or Convert.ToString of the date. The flag check must
    		// come first, because the getter throws when the flag is set.
    		builder.Append(this.IsCreatedDateNull ? "<NULL>" : System.Convert.ToString(this.CreatedDate));
			builder.Append("  IterationID=");
    		builder.Append(this.IsIterationIDNull ? "<NULL>" : System.Convert.ToString(this.IterationID));
    		builder.Append("  Title=");
			builder.Append(this.Title);
    		builder.Append("  ChangedBy=");
			builder.Append(this.ChangedBy);
    		builder.Append("  WorkItemType=");
			builder.Append(this.WorkItemType);
			builder.Append("  Fld10002=");
    		builder.Append(this.IsFld10002Null ? "<NULL>" : System.Convert.ToString(this.Fld10002));
			builder.Append("  Fld10003=");
    		builder.Append(this.IsFld10003Null ? "<NULL>" : System.Convert.ToString(this.Fld10003));
			builder.Append("  Fld10005=");
    		builder.Append(this.IsFld10005Null ? "<NULL>" : System.Convert.ToString(this.Fld10005));
			builder.Append("  Fld10008=");
    		builder.Append(this.IsFld10008Null ? "<NULL>" : System.Convert.ToString(this.Fld10008));
			builder.Append("  Fld10010=");
    		// For int columns, Convert.ToString turns 42 into "42"; a NULL column prints "<NULL>"
    		// whatever value the field holds.
    		builder.Append(this.IsFld10010Null ? "<NULL>" : System.Convert.ToString(this.Fld10010));
    		builder.Append("  Fld10011=");
			builder.Append(this.Fld10011);
    		builder.Append("  Fld10012=");
			builder.Append(this.Fld10012);
    		builder.Append("  Fld10013=");
			builder.Append(this.Fld10013);
    		builder.Append("  Fld10014=");
			builder.Append(this.Fld10014);
    		builder.Append("  Fld10015=");
			builder.Append(this.Fld10015);
    		builder.Append("  Fld10016=");
			builder.Append(this.Fld10016);
    		builder.Append("  Fld10017=");
			builder.Append(this.Fld10017);
    		builder.Append("  Fld10009=");
			builder.Append(this.Fld10009);
    		builder.Append("  Fld10001=");
			builder.Append(this.Fld10001);
    		builder.Append("  Fld10006=");
			builder.Append(this.Fld10006);
    		builder.Append("  Fld10007=");
			builder.Append(this.Fld10007);
    		builder.Append("  Fld10004=");
			builder.Append(this.Fld10004);
			builder.Append("  Fld10020=");
    		// Doubles also go through Convert.ToString with the current culture, so the decimal
    		// separator in 2.5 follows that culture.
    		builder.Append(this.IsFld10020Null ? "<NULL>" : System.Convert.ToString(this.Fld10020));
			builder.Append("  Fld10021=");
    		builder.Append(this.IsFld10021Null ? "<NULL>" : System.Convert.ToString(this.Fld10021));
			builder.Append("  Fld10022=");
    		builder.Append(this.IsFld10022Null ? "<NULL>" : System.Convert.ToString(this.Fld10022));
			builder.Append("  Fld10023=");
    		builder.Append(this.IsFld10023Null ? "<NULL>" : System.Convert.ToString(this.Fld10023));
			builder.Append("  Fld10024=");
    		builder.Append(this.IsFld10024Null ? "<NULL>" : System.Convert.ToString(this.Fld10024));
    		builder.Append("  Fld10025=");
			builder.Append(this.Fld10025);
    		builder.Append("  Fld10018=");
			builder.Append(this.Fld10018);
    		builder.Append("  Fld10019=");
			builder.Append(this.Fld10019);
			builder.Append("  Fld10027=");
    		builder.Append(this.IsFld10027Null ? "<NULL>" : System.Convert.ToString(this.Fld10027));
    		builder.Append("  Fld10026=");
			builder.Append(this.Fld10026);
    		builder.Append("  Fld10028=");
			builder.Append(this.Fld10028);
			// The final column label and value are appended with no trailing separator.
			return builder.ToString();
		}
		#endregion ToString
	}
	#region WorkItemsAreRow

	///<summary>
	/// Table level methods for [WorkItemsAre].
	///</summary>
	[Serializable()]
	public class WorkItemsAreRow : WorkItemsAreRow_Base
	{

		///<summary>
		/// Constructor
		///</summary>
		public WorkItemsAreRow()
		{
		}

	}
	#endregion WorkItemsAreRow



	#region WorkItemFilesCollection
	/// <summary>
	/// The internal constructor means only code in this assembly can create the collection; it
	/// passes the TfsWorkItemTracking instance unchanged to the base constructor.
	/// </summary>
	public class WorkItemFilesCollection : WorkItemFilesCollection_Base
	{
		// Constructor
		internal WorkItemFilesCollection(TfsWorkItemTracking db)
			: base(db)
		{
		}
	}
	#endregion WorkItemFilesCollection

	#region LocalRelatedPointsCollection
	/// <summary>
	/// Built the same way as WorkItemFilesCollection: the internal constructor forwards the
	/// TfsWorkItemTracking instance to the base.
	/// </summary>
	public class LocalRelatedPointsCollection : LocalRelatedPointsCollection_Base
	{
		// Constructor
		internal LocalRelatedPointsCollection(TfsWorkItemTracking db)
			: base(db)
		{
		}
	}
	#endregion LocalRelatedPointsCollection

	#region FieldUsagesRow

	///<summary>
	/// Table level methods for [FieldUsages].
	///</summary>
	[Serializable()]
	public class FieldUsagesRow : FieldUsagesRow_Base
	{

		///<summary>
		/// Constructor
		///</summary>
		public FieldUsagesRow()
		{
		}

	}
	#endregion FieldUsagesRow

	#region FieldsRow

	/// <summary>
	/// Same layout as WorkItemsAreRow_Base: one private field per column, plus true-initialised
	/// flags for the two nullable bool columns, IsIgnored and IsReadOnly.
	/// </summary>
	[Serializable()]
	public abstract class FieldsRow_Base
	{

		#region Column Private Fields

		private int _fldID;

		/// <summary>
		/// Stored independently of _fldID. Nothing here derives one from the other; each changes
		/// only through its own property.
		/// </summary>
		private string _fldIDstr;

		private int _parentFldID;

		private int _newParentFldID;

		/// <summary>
		/// Likewise independent of _parentFldID and _newParentFldID; all three hold whatever was
		/// last assigned.
		/// </summary>
		private string _parentFldIDstr;

		private string _name;

		private string _newName;

		private bool _fDeleted;

		private string _referenceName;

		private string _intheboxName;

		private string _colName;

		private bool _fEditable;

		private bool _fSemiEditable;

		private int _type;

		private int _newType;

		private int _dataType;

		private int _dataSubType;

		/// <summary>
		/// Starts true, so the IsIgnored getter throws until IsIgnored is assigned or
		/// IsIsIgnoredNull is set to false.
		/// </summary>
		private bool _isIgnoredNull = true;

		private bool _isIgnored;

		private bool _isReadOnlyNull = true;

		private bool _isReadOnly;

		private int _changerID;

		private DateTime _changeDate;

		private bool _fUsedInPast;

		private int _reportingType;

		private int _reportingFormula;

		private bool _fReportingEnabled;

		private string _lastWarehouseName;

		private string _warehouseDimensionName;

		/// <summary>
		/// The two byte-array columns are held by reference and are not printed by ToString.
		/// </summary>
		private Byte[] _physicalCachestamp;

		private Byte[] _cachestamp;
		#endregion Column Private Fields

		#region Column Properties

		public int FldID
		{
			get
			{
				return this._fldID;
			}
			set
			{
				this._fldID = value;
			}
		}

		public string FldIDstr
		{
			get
			{
				return this._fldIDstr;
			}
			set
			{
				this._fldIDstr = value;
			}
		}

		public int ParentFldID
		{
			get
			{
				return this._parentFldID;
			}
			set
			{
				this._parentFldID = value;
			}
		}

		public int NewParentFldID
		{
			get
			{
				return this._newParentFldID;
			}
			set
			{
				this._newParentFldID = value;
			}
		}

		public string ParentFldIDstr
		{
			get
			{
				return this._parentFldIDstr;
			}
			set
			{
				this._parentFldIDstr = value;
			}
		}

		public string Name
		{
			get
			{
				return this._name;
			}
			set
			{
				this._name = value;
			}
		}

		public string NewName
		{
			get
			{
				return this._newName;
			}
			set
			{
				this._newName = value;
			}
		}

		public bool FDeleted
		{
			get
			{
				return this._fDeleted;
			}
			set
			{
				this._fDeleted = value;
			}
		}

		public string ReferenceName
		{
			get
			{
				return this._referenceName;
			}
			set
			{
				this._referenceName = value;
			}
		}

		public string IntheboxName
		{
			get
			{
				return this._intheboxName;
			}
			set
			{
				this._intheboxName = value;
			}
		}

		public string ColName
		{
			get
			{
				return this._colName;
			}
			set
			{
				this._colName = value;
			}
		}

		public bool FEditable
		{
			get
			{
				return this._fEditable;
			}
			set
			{
				this._fEditable = value;
			}
		}

		public bool FSemiEditable
		{
			get
			{
				return this._fSemiEditable;
			}
			set
			{
				this._fSemiEditable = value;
			}
		}

		public int Type
		{
			get
			{
				return this._type;
			}
			set
			{
				this._type = value;
			}
		}

		public int NewType
		{
			get
			{
				return this._newType;
			}
			set
			{
				this._newType = value;
			}
		}

		public int DataType
		{
			get
			{
				return this._dataType;
			}
			set
			{
				this._dataType = value;
			}
		}

		public int DataSubType
		{
			get
			{
				return this._dataSubType;
			}
			set
			{
				this._dataSubType = value;
			}
		}

		/// <summary>
		/// The flag property is IsIsIgnoredNull: "Is" plus the column name plus "Null". The value
		/// and its flag are independent, so a getter result of false means a stored false, not
		/// NULL.
		/// </summary>
		public bool IsIgnored
		{
			get
			{
				if(this.IsIsIgnoredNull)
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				return this._isIgnored;
			}
			set
			{
				// Assigning either true or false marks the column as present.
				this._isIgnoredNull = false;
				this._isIgnored = value;
			}
		}

		/// <summary>
		/// Setting this to false before any assignment makes IsIgnored return false, the bool
		/// default.
		/// </summary>
		public bool IsIsIgnoredNull
		{
			get
			{
				return this._isIgnoredNull;
			}
			set
			{
				this._isIgnoredNull = value;
			}
		}

		/// <summary>
		/// Same rules as IsIgnored, with IsIsReadOnlyNull as the flag.
		/// </summary>
		public bool IsReadOnly
		{
			get
			{
				if(this.IsIsReadOnlyNull)
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				return this._isReadOnly;
			}
			set
			{
				this._isReadOnlyNull = false;
				this._isReadOnly = value;
			}
		}

		public bool IsIsReadOnlyNull
		{
			get
			{
				return this._isReadOnlyNull;
			}
			set
			{
				this._isReadOnlyNull = value;
			}
		}

		public int ChangerID
		{
			get
			{
				return this._changerID;
			}
			set
			{
				this._changerID = value;
			}
		}

		public DateTime ChangeDate
		{
			get
			{
				return this._changeDate;
			}
			set
			{
				this._changeDate = value;
			}
		}

		public bool FUsedInPast
		{
			get
			{
				return this._fUsedInPast;
			}
			set
			{
				this._fUsedInPast = value;
			}
		}

		public int ReportingType
		{
			get
			{
				return this._reportingType;
			}
			set
			{
				this._reportingType = value;
			}
		}

		public int ReportingFormula
		{
			get
			{
				return this._reportingFormula;
			}
			set
			{
				this._reportingFormula = value;
			}
		}

		public bool FReportingEnabled
		{
			get
			{
				return this._fReportingEnabled;
			}
			set
			{
				this._fReportingEnabled = value;
			}
		}

		public string LastWarehouseName
		{
			get
			{
				return this._lastWarehouseName;
			}
			set
			{
				this._lastWarehouseName = value;
			}
		}

		public string WarehouseDimensionName
		{
			get
			{
				return this._warehouseDimensionName;
			}
			set
			{
				this._warehouseDimensionName = value;
			}
		}

		public byte[] PhysicalCachestamp
		{
			get
			{
				return this._physicalCachestamp;
			}
			set
			{
				this._physicalCachestamp = value;
			}
		}

		public byte[] Cachestamp
		{
			get
			{
				return this._cachestamp;
			}
			set
			{
				this._cachestamp = value;
			}
		}

		#endregion Column Properties

		#region ToString()

		/// <summary>
		/// Same format as the work item row. The flagged bools print "&lt;NULL&gt;" or
		/// Convert.ToString's "True"/"False". PhysicalCachestamp and Cachestamp are not printed, so
		/// the line ends at WarehouseDimensionName.
		/// </summary>
		public override string ToString()
		{
			StringBuilder builder = new StringBuilder(this.GetType().Name);
			builder.Append(':');
			builder.Append("  FldID=");
			builder.Append(this.FldID);
			builder.Append("  FldIDstr=");
			builder.Append(this.FldIDstr);
			builder.Append("  ParentFldID=");
			builder.Append(this.ParentFldID);
			builder.Append("  NewParentFldID=");
			builder.Append(this.NewParentFldID);
			builder.Append("  ParentFldIDstr=");
			builder.Append(this.ParentFldIDstr);
			builder.Append("  Name=");
			builder.Append(this.Name);
			builder.Append("  NewName=");
			builder.Append(this.NewName);
			builder.Append("  FDeleted=");
			// Unflagged bools go through Append(bool), which writes "True" or "False".
			builder.Append(this.FDeleted);
			builder.Append("  ReferenceName=");
			builder.Append(this.ReferenceName);
			builder.Append("  IntheboxName=");
			builder.Append(this.IntheboxName);
			builder.Append("  ColName=");
			builder.Append(this.ColName);
			builder.Append("  FEditable=");
			builder.Append(this.FEditable);
			builder.Append("  FSemiEditable=");
			builder.Append(this.FSemiEditable);
			builder.Append("  Type=");
			builder.Append(this.Type);
			builder.Append("  NewType=");
			builder.Append(this.NewType);
			builder.Append("  DataType=");
			builder.Append(this.DataType);
			builder.Append("  DataSubType=");
			builder.Append(this.DataSubType);
			builder.Append("  IsIgnored=");
			// The flag check comes first because reading IsIgnored while the flag is set throws.
			builder.Append(this.IsIsIgnoredNull ? "<NULL>" : System.Convert.ToString(this.IsIgnored));
			builder.Append("  IsReadOnly=");
			builder.Append(this.IsIsReadOnlyNull ? "<NULL>" : System.Convert.ToString(this.IsReadOnly));
			builder.Append("  ChangerID=");
			builder.Append(this.ChangerID);
			builder.Append("  ChangeDate=");
			// ChangeDate has no flag, so a row never given a date prints DateTime.MinValue here.
			builder.Append(this.ChangeDate);
			builder.Append("  FUsedInPast=");
			builder.Append(this.FUsedInPast);
			builder.Append("  ReportingType=");
			builder.Append(this.ReportingType);
			builder.Append("  ReportingFormula=");
			builder.Append(this.ReportingFormula);
			builder.Append("  FReportingEnabled=");
			builder.Append(this.FReportingEnabled);
			builder.Append("  LastWarehouseName=");
			builder.Append(this.LastWarehouseName);
			builder.Append("  WarehouseDimensionName=");
			builder.Append(this.WarehouseDimensionName);
			return builder.ToString();
		}
		#endregion ToString()
	}
	#endregion FieldsRow

	#region FieldsRow
	///<summary>
	/// Table level methods for [Fields].
	///</summary>
	[Serializable()]
	public class FieldsRow : FieldsRow_Base
	{

		///<summary>
		/// Constructor
		///</summary>
		public FieldsRow()
		{
		}

	}
	#endregion FieldsRow

	#region FieldsCollection
	public class FieldsCollection : FieldsCollection_Base
	{

		#region Constructor
		/// <summary>
		/// Internal, so FieldsCollection is created only inside this assembly; the
		/// TfsWorkItemTracking instance goes to the base constructor unchanged.
		/// </summary>
		internal FieldsCollection(TfsWorkItemTracking db)
			: base(db)
		{
		}
		#endregion Constructor
	}
	#endregion FieldsCollection

	#region ConstantsRow

	///<summary>
	/// Table level methods for [Constants].
	///</summary>
	[Serializable()]
	public class ConstantsRow : ConstantsRow_Base
	{

		///<summary>
		/// Constructor
		///</summary>
		public ConstantsRow()
		{
		}

	}
	#endregion ConstantsRow
}
