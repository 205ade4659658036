/*
 * Holds one row of backend data as a serializable object whose properties only store and return
 * private fields, with no validation or copying, and prints a one-line summary through ToString.
 * NextConnect is the one column that tracks a database null: a separate flag starts true, and it
 * must be cleared by assigning NextConnect before the value can be read. BackendsRow adds nothing
 * to the base and is the concrete type to create.
 */
using System;
using System.Text;

namespace PelteMex.Data.WorkItemDB {
	[Serializable]
	public abstract class BackendsRow_Base {
		private string	_depot;
		private string	_depotGUID;
		private int	_num;
		private string	_salt;
		private string	_server;
		private string	_db;
		/// <summary>
		/// DateTime fields like this one have no null flag, so an unset value reads as
		/// DateTime.MinValue instead of failing.
		/// </summary>
		private DateTime	_lookedUp;
		private DateTime	_failedConnect;
		private int	_skipMinutes;
		/// <summary>
		/// Starts true, so a new row reports NextConnect as null until a value is assigned; being a
		/// private field, it is serialized along with the value it guards.
		/// </summary>
		private bool 	_nextConnectNull = true;
		private DateTime	_nextConnect;
		/// <summary>
		/// Byte-array fields are held by reference: the setter keeps and the getter returns the
		/// same array instance, so changing the array's contents changes the row.
		/// </summary>
		private byte[]	_pushRequestHighwater;
		private byte[]	_pushRescindHighwater;
		private byte[]	_pushChangeHighwater;
		private int	_addedRelatedEdgeHighwater;
		private byte[]	_removedRelatedHighwater;
		private byte[]	_pushParentChangeHighwater;
		private bool	_fRaidFlag;
		private DateTime	_deletedDate;
		private string	_uniqueGUID;

		public BackendsRow_Base() {
		}

		public string Depot {
			get {
				return this._depot;
			}
			set {
				this._depot = value;
			}
		}

		public string DepotGUID {
			get {
				return this._depotGUID;
			}
			set {
				this._depotGUID = value;
			}
		}

		public int Num {
			get {
				return this._num;
			}
			set {
				this._num = value;
			}
		}

		public string Salt {
			get {
				return this._salt;
			}
			set {
				this._salt = value;
			}
		}

		public string Server {
			get {
				return this._server;
			}
			set {
				this._server = value;
			}
		}

		public string DB {
			get {
				return this._db;
			}
			set {
				this._db = value;
			}
		}

		public DateTime LookedUp {
			get {
				return this._lookedUp;
			}
			set {
				this._lookedUp = value;
			}
		}

		public DateTime FailedConnect {
			get {
				return this._failedConnect;
			}
			set {
				this._failedConnect = value;
			}
		}

		public int SkipMinutes {
			get {
				return this._skipMinutes;
			}
			set {
				this._skipMinutes = value;
			}
		}

		public DateTime NextConnect {
			get {
				// Reading while the flag is set throws instead of returning a default DateTime, so
				// callers must check IsNextConnectNull first, as ToString does.
				if(this.IsNextConnectNull) throw new InvalidOperationException("Cannot get value because it is DBNull.");
				return this._nextConnect;
			}
			set {
				// Assigning a value clears the null flag, as does setting IsNextConnectNull to
				// false.
				this._nextConnectNull = false;
				this._nextConnect = value;
			}
		}
		
		public bool IsNextConnectNull {
			get {
				return this._nextConnectNull;
			}
			set {
				// Setting this to true keeps the stored _nextConnect, so setting it back to false
				// without assigning NextConnect makes the getter return the earlier value, or
				// DateTime.MinValue if none was ever set.
				this._nextConnectNull = value;
			}
		}

		public byte[] PushRequestHighwater {
			get {
				return this._pushRequestHighwater;
			}
			set {
				this._pushRequestHighwater = value;
			}
		}

		public byte[] PushRescindHighwater {
			get {
				return this._pushRescindHighwater;
			}
			set {
				this._pushRescindHighwater = value;
			}
		}

		public byte[] PushChangeHighwater {
			get {
				return this._pushChangeHighwater;
			}
			set {
				this._pushChangeHighwater = value;
			}
		}

		public int AddedRelatedEdgeHighwater {
			get {
				return this._addedRelatedEdgeHighwater;
			}
			set {
				this._addedRelatedEdgeHighwater = value;
			}
		}

		public byte[] RemovedRelatedHighwater {
			get {
				return this._removedRelatedHighwater;
			}
			set {
				this._removedRelatedHighwater = value;
			}
		}

		public byte[] PushParentChangeHighwater {
			get {
				return this._pushParentChangeHighwater;
			}
			set {
				this._pushParentChangeHighwater = value;
			}
		}

		public bool FRaidFlag {
			get {
				return this._fRaidFlag;
			}
			set {
				this._fRaidFlag = value;
			}
		}

		public DateTime DeletedDate {
			get {
				return this._deletedDate;
			}
			set {
				this._deletedDate = value;
			}
		}

		public string UniqueGUID {
			get {
				return this._uniqueGUID;
			}
			set {
				this._uniqueGUID = value;
			}
		}


		#region ToString()
		public override string ToString() {
			// Output starts with the runtime type name, so a BackendsRow prints as "BackendsRow:"
			// followed by Name=value pairs separated by two spaces; the byte-array highwater
			// fields are not printed.
			StringBuilder objStringBuilder = new StringBuilder(this.GetType().Name);
			objStringBuilder.Append(':');

			objStringBuilder.Append("  Depot=");
			objStringBuilder.Append(this.Depot);

			objStringBuilder.Append("  DepotGUID=");
			objStringBuilder.Append(this.DepotGUID);

			objStringBuilder.Append("  Num=");
			objStringBuilder.Append(this.Num);

			objStringBuilder.Append("  Salt=");
			objStringBuilder.Append(this.Salt);

			objStringBuilder.Append("  Server=");
			objStringBuilder.Append(this.Server);

			objStringBuilder.Append("  DB=");
			objStringBuilder.Append(this.DB);

			objStringBuilder.Append("  LookedUp=");
			// DateTime values go through their own ToString, so their text follows the current
			// culture.
			objStringBuilder.Append(this.LookedUp);

			objStringBuilder.Append("  FailedConnect=");
			objStringBuilder.Append(this.FailedConnect);

			objStringBuilder.Append("  SkipMinutes=");
			objStringBuilder.Append(this.SkipMinutes);

			objStringBuilder.Append("  AddedRelatedEdgeHighwater=");
			objStringBuilder.Append(this.AddedRelatedEdgeHighwater);

			objStringBuilder.Append("  FRaidFlag=");
			objStringBuilder.Append(this.FRaidFlag);

			objStringBuilder.Append("  DeletedDate=");
			objStringBuilder.Append(this.DeletedDate);

			objStringBuilder.Append("  UniqueGUID=");
			objStringBuilder.Append(this.UniqueGUID);

			objStringBuilder.Append("  NextConnect=");
			// Testing the flag first avoids the throwing getter, so a null NextConnect prints as
			// <NULL>; the object cast gives both branches of the conditional a common type.
			objStringBuilder.Append(this.IsNextConnectNull ? (object) "<NULL>" : this.NextConnect);

			return objStringBuilder.ToString();
		}
		#endregion


   }
   /// <summary>
   /// This is a LevelOfIndirection Row class designed for use with the <see cref="Backends"/> table.
   /// It inherits from the <see cref="BackendsRow_Base"/> class.
   /// </summary>
   [Serializable]
   public class BackendsRow : BackendsRow_Base {

       /// <summary>
       /// Adds no state or behaviour and only makes the abstract base instantiable.
       /// </summary>
       public BackendsRow() {}
       
  
	} // end of PelteMex.Data.WorkItemDB.BackendsRow

}
