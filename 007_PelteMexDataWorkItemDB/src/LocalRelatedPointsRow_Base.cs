/*
 * Carries one serializable row through plain get/set properties: two dates, an integer ID and a
 * byte-array push order. LocalRelatedPointsRow is the concrete type to create.
 */
using System;
using System.Text;

namespace PelteMex.Data.WorkItemDB {
	[Serializable]
	public abstract class LocalRelatedPointsRow_Base {
		/// <summary>
		/// Neither date tracks null, so an unset date reads as DateTime.MinValue.
		/// </summary>
		private DateTime	_removedDate;
		private DateTime	_addedDate;
		private int	_id;
		private byte[]	_pushOrder;

		public LocalRelatedPointsRow_Base() {
		}

		public DateTime RemovedDate {
			get {
				return this._removedDate;
			}
			set {
				this._removedDate = value;
			}
		}

		public DateTime AddedDate {
			get {
				return this._addedDate;
			}
			set {
				this._addedDate = value;
			}
		}

		public int ID {
			get {
				return this._id;
			}
			set {
				this._id = value;
			}
		}

		public byte[] PushOrder {
			get {
				return this._pushOrder;
			}
			set {
				this._pushOrder = value;
			}
		}


		#region ToString()
		public override string ToString() {
			// Prints the runtime type name, the two dates and the ID; PushOrder is a byte array
			// and is left out of the text.
			StringBuilder objStringBuilder = new StringBuilder(this.GetType().Name);
			objStringBuilder.Append(':');

			objStringBuilder.Append("  RemovedDate=");
			objStringBuilder.Append(this.RemovedDate);

			objStringBuilder.Append("  AddedDate=");
			objStringBuilder.Append(this.AddedDate);

			objStringBuilder.Append("  ID=");
			objStringBuilder.Append(this.ID);

			return objStringBuilder.ToString();
		}
		#endregion


   }
   /// <summary>
   /// This is a LevelOfIndirection Row class designed for use with the <see cref="LocalRelatedPoints"/> table.
   /// It inherits from the <see cref="LocalRelatedPointsRow_Base"/> class.
   /// </summary>
   [Serializable]
   public class LocalRelatedPointsRow : LocalRelatedPointsRow_Base {

       /// <summary>
       /// Empty subclass that only makes the abstract base instantiable.
       /// </summary>
       public LocalRelatedPointsRow() {}
       
  
	} // end of PelteMex.Data.WorkItemDB.LocalRelatedPointsRow

}
