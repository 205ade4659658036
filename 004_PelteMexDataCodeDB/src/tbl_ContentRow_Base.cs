/*
 * Plain record type for a row of content: a creation date, a raw byte payload, an owning file id
 * and a start and end offset, each exposed through a get/set property over a private field with no
 * checks. ToString builds a one-line summary from the runtime type name and every field except the
 * byte payload.
 */
using System;

namespace PelteMex.Data.CodeDB
{
	/// <summary>Represents a record of the 'dbo.tbl_Content' table.</summary>
	[Serializable]
	public abstract class tbl_ContentRow_Base
	{
		#region "Member Variables"
		DateTime _creationDate;
		/// <summary>
		/// Only the reference is stored, so a caller that later changes the array changes this
		/// record's content too; ToString leaves this field out.
		/// </summary>
		byte[] _content;
		int _fileId;
		long _offsetFrom;
		long _offsetTo;
		#endregion


		#region "Constructors"
		/// <summary>Initializes a new instance of the <see cref="tbl_ContentRow_Base"/> class.</summary>
		public tbl_ContentRow_Base()
		{
		}
		#endregion

		#region "Public Properties"
		public DateTime CreationDate {
			get { return _creationDate; }
			set { _creationDate = value; }
		}
		public byte[] Content {
			get { return _content; }
			set { _content = value; }
		}
		public int FileId {
			get { return _fileId; }
			set { _fileId = value; }
		}
		public long OffsetFrom {
			get { return _offsetFrom; }
			set { _offsetFrom = value; }
		}
		public long OffsetTo {
			get { return _offsetTo; }
			set { _offsetTo = value; }
		}
		#endregion


		#region "Object Methods"
		/// <summary>Returns a <see cref="String"/> that represents the current
		/// <see cref="Object"/>.</summary>
		public override string ToString() {
			// GetType().Name gives the concrete subclass name, e.g. "tbl_ContentRow:
			// CreationDate=...  FileId=3  OffsetFrom=0  OffsetTo=512", with two spaces before each
			// field.
			System.Text.StringBuilder objStrBld = new System.Text.StringBuilder(this.GetType().Name);
			objStrBld.Append(':');

			objStrBld.Append("  CreationDate=");
			objStrBld.Append(this.CreationDate);

			objStrBld.Append("  FileId=");
			objStrBld.Append(this.FileId);

			objStrBld.Append("  OffsetFrom=");
			objStrBld.Append(this.OffsetFrom);

			objStrBld.Append("  OffsetTo=");
			objStrBld.Append(this.OffsetTo);

			return objStrBld.ToString();
		}
		#endregion
	}
}
