/*
 * Holds one row of the Actions table as plain serializable data: an action ID, a name, a work item
 * type, the from and to state constants, a deleted flag and two cachestamp byte arrays. Each
 * property reads and writes its backing field directly, with no checks, so any value, including a
 * null string or array, is stored as given. ToString builds a one-line summary from the runtime
 * type name and the scalar fields.
 */
namespace PelteMex.Data.WorkItemDB {
	using System.Text;
	using System.Xml.Serialization;

	/// <include file='doc/TableRowClass_Base.doc' path='TableRowClass_Base/Members/Class[@name="ActionsRow_Base"]/*' />
	[System.Serializable]
	public abstract class ActionsRow_Base {    
		private int _actionID;
		private string _name;
		private int _workItemTypeID;
		private int _fromStateConstID;
		private int _toStateConstID;
		private bool _fDeleted;
		/// <summary>
		/// The two byte-array fields hold references, so a getter returns the same array its setter
		/// received, and changes made to that array show through the row.
		/// </summary>
		private byte[] _physicalCachestamp;
		private byte[] _cachestamp;

		/// <include file='doc/TableRowClass_Base.doc' path='TableRowClass_Base/Members/Constructor[@name="Actions:PropertyConstructor"]/*' />
		public ActionsRow_Base(){}
	
		/// <include file='doc/TableRowClass_Base.doc' path='TableRowClass_Base/Members/Property[@name="Actions:ActionID"]/*' />
		public int ActionID
		{
			get
			{
				return this._actionID;
			}

			set
			{
				this._actionID = value;
			}
		}

		/// <include file='doc/TableRowClass_Base.doc' path='TableRowClass_Base/Members/Property[@name="Actions:Name"]/*' />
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

		/// <include file='doc/TableRowClass_Base.doc' path='TableRowClass_Base/Members/Property[@name="Actions:WorkItemTypeID"]/*' />
		public int WorkItemTypeID
		{
			get
			{
				return this._workItemTypeID;
			}

			set
			{
				this._workItemTypeID = value;
			}
		}

		/// <include file='doc/TableRowClass_Base.doc' path='TableRowClass_Base/Members/Property[@name="Actions:FromStateConstID"]/*' />
		public int FromStateConstID
		{
			get
			{
				return this._fromStateConstID;
			}

			set
			{
				this._fromStateConstID = value;
			}
		}

		/// <include file='doc/TableRowClass_Base.doc' path='TableRowClass_Base/Members/Property[@name="Actions:ToStateConstID"]/*' />
		public int ToStateConstID
		{
			get
			{
				return this._toStateConstID;
			}

			set
			{
				this._toStateConstID = value;
			}
		}

		/// <include file='doc/TableRowClass_Base.doc' path='TableRowClass_Base/Members/Property[@name="Actions:FDeleted"]/*' />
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

		/// <include file='doc/TableRowClass_Base.doc' path='TableRowClass_Base/Members/Property[@name="Actions:PhysicalCachestamp"]/*' />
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

		/// <include file='doc/TableRowClass_Base.doc' path='TableRowClass_Base/Members/Property[@name="Actions:Cachestamp"]/*' />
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

		/// <include file='doc/TableRowClass_Base.doc' path='TableRowClass_Base/Members/Method[@name="Actions:ToString"]/*' />
		public override string ToString() {
			// Starts with the runtime type name, so a derived class reports its own name, for
			// example "SomeRow:  ActionID=5  Name=Open ...".
			StringBuilder stringBuilder = new StringBuilder(this.GetType().Name);
			stringBuilder.Append(':');
			stringBuilder.Append("  ActionID=");
			stringBuilder.Append(this.ActionID);
			stringBuilder.Append("  Name=");
			// A null Name appends nothing, so "Name=" is followed directly by the next label.
			stringBuilder.Append(this.Name);
			stringBuilder.Append("  WorkItemTypeID=");
			stringBuilder.Append(this.WorkItemTypeID);
			stringBuilder.Append("  FromStateConstID=");
			stringBuilder.Append(this.FromStateConstID);
			stringBuilder.Append("  ToStateConstID=");
			stringBuilder.Append(this.ToStateConstID);
			stringBuilder.Append("  FDeleted=");
			// The bool appends as True or False. The two cachestamp arrays are left out of the
			// summary.
			stringBuilder.Append(this.FDeleted);
			return stringBuilder.ToString();
		}
	}
}
