using System;
using System.Text;

namespace PelteMex.Data.WorkItemDB {
	/// <summary>
	/// Row holder for UpwardCache. Both int columns read 0 when never set, so an unset row looks
	/// the same as one holding zeros.
	/// </summary>
	[Serializable]
	public abstract class UpwardCacheRow_Base {
		private int	_parentID;
		private int	_spid;

		public UpwardCacheRow_Base() {
		}

		public int ParentID {
			get {
				return this._parentID;
			}
			set {
				this._parentID = value;
			}
		}

		public int SPID {
			get {
				return this._spid;
			}
			set {
				this._spid = value;
			}
		}


		#region ToString()
		public override string ToString() {
			StringBuilder objStringBuilder = new StringBuilder(this.GetType().Name);
			objStringBuilder.Append(':');

			objStringBuilder.Append("  ParentID=");
			objStringBuilder.Append(this.ParentID);

			objStringBuilder.Append("  SPID=");
			objStringBuilder.Append(this.SPID);

			return objStringBuilder.ToString();
		}
		#endregion


   }
   /// <summary>
   /// This is a LevelOfIndirection Row class designed for use with the <see cref="UpwardCache"/> table.
   /// It inherits from the <see cref="UpwardCacheRow_Base"/> class.
   /// </summary>
   [Serializable]
   public class UpwardCacheRow : UpwardCacheRow_Base {

       public UpwardCacheRow() {}
       
  
	} // end of PelteMex.Data.WorkItemDB.UpwardCacheRow

}
