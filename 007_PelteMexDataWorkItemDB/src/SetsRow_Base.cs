/*
 * Holds one serializable row of rule-set data through properties that store and return private
 * fields, and summarizes the row in ToString. FDeleted alone tracks a database null, using a flag
 * that starts true and is cleared by assigning FDeleted or by setting IsFDeletedNull to false.
 * FDeletedInAD and FDeletedHere are separate plain booleans that the code never combines with
 * FDeleted.
 */
using System;
using System.Text;

namespace PelteMex.Data.WorkItemDB {
	[Serializable]
	public abstract class SetsRow_Base {
		private int	_ruleSetID;
		private int	_parentID;
		private int	_constID;
		private bool	_fDeletedInAD;
		private bool	_fDeletedHere;
		/// <summary>
		/// Defaults to true, so a new row's FDeleted reads as null and its getter throws until a
		/// value is assigned.
		/// </summary>
		private bool 	_fDeletedNull = true;
		private bool	_fDeleted;
		private int	_changerID;
		private DateTime	_changeDate;
		private byte[]	_physicalCachestamp;
		private byte[]	_cachestamp;

		public SetsRow_Base() {
		}

		public int RuleSetID {
			get {
				return this._ruleSetID;
			}
			set {
				this._ruleSetID = value;
			}
		}

		public int ParentID {
			get {
				return this._parentID;
			}
			set {
				this._parentID = value;
			}
		}

		public int ConstID {
			get {
				return this._constID;
			}
			set {
				this._constID = value;
			}
		}

		public bool FDeletedInAD {
			get {
				return this._fDeletedInAD;
			}
			set {
				this._fDeletedInAD = value;
			}
		}

		public bool FDeletedHere {
			get {
				return this._fDeletedHere;
			}
			set {
				this._fDeletedHere = value;
			}
		}

		public bool FDeleted {
			get {
				// Throws instead of returning false, so a stored false stays distinct from a null
				// column; check IsFDeletedNull first.
				if(this.IsFDeletedNull) throw new InvalidOperationException("Cannot get value because it is DBNull.");
				return this._fDeleted;
			}
			set {
				this._fDeletedNull = false;
				this._fDeleted = value;
			}
		}
		
		public bool IsFDeletedNull {
			get {
				return this._fDeletedNull;
			}
			set {
				// Setting this to true leaves _fDeleted as it was, so clearing the flag again
				// without assigning FDeleted exposes the older value, or false if none was set.
				this._fDeletedNull = value;
			}
		}

		public int ChangerID {
			get {
				return this._changerID;
			}
			set {
				this._changerID = value;
			}
		}

		public DateTime ChangeDate {
			get {
				return this._changeDate;
			}
			set {
				this._changeDate = value;
			}
		}

		public byte[] PhysicalCachestamp {
			get {
				return this._physicalCachestamp;
			}
			set {
				this._physicalCachestamp = value;
			}
		}

		public byte[] Cachestamp {
			get {
				return this._cachestamp;
			}
			set {
				this._cachestamp = value;
			}
		}


		#region ToString()
		public override string ToString() {
			// Output begins with the runtime type name; PhysicalCachestamp and Cachestamp are byte
			// arrays and are not printed.
			StringBuilder objStringBuilder = new StringBuilder(this.GetType().Name);
			objStringBuilder.Append(':');

			objStringBuilder.Append("  RuleSetID=");
			objStringBuilder.Append(this.RuleSetID);

			objStringBuilder.Append("  ParentID=");
			objStringBuilder.Append(this.ParentID);

			objStringBuilder.Append("  ConstID=");
			objStringBuilder.Append(this.ConstID);

			objStringBuilder.Append("  FDeletedInAD=");
			objStringBuilder.Append(this.FDeletedInAD);

			objStringBuilder.Append("  FDeletedHere=");
			objStringBuilder.Append(this.FDeletedHere);

			objStringBuilder.Append("  FDeleted=");
			// Checks the flag before reading FDeleted, so a null prints as <NULL> instead of
			// throwing; the object cast lets the conditional mix a string with a bool.
			objStringBuilder.Append(this.IsFDeletedNull ? (object) "<NULL>" : this.FDeleted);

			objStringBuilder.Append("  ChangerID=");
			objStringBuilder.Append(this.ChangerID);

			objStringBuilder.Append("  ChangeDate=");
			objStringBuilder.Append(this.ChangeDate);

			return objStringBuilder.ToString();
		}
		#endregion


	} // end of PelteMex.Data.WorkItemDB.SetsRow
}
