/*
 * Holds one tbl_File record as settable properties, where VersionFrom is the only nullable column.
 * Its flag starts true, is cleared by the VersionFrom setter and makes the getter throw while set.
 * ToString lists the fields on one line and prints a null VersionFrom as <NULL>.
 */
using System;

namespace PelteMex.Data.CodeDB {
	/// <summary>
	/// Represents a record of the 'tbl_File' table.
	/// </summary>
	[Serializable]
	public abstract class tbl_FileRow_Base {

		/// <summary>
		/// Constructs a new instance.
		/// </summary>
		public tbl_FileRow_Base () {
		} //tbl_FileRow

		#region Members

		private int _fileId;
		public int FileId {
			get { return _fileId; }
			set { _fileId = value; }
		} //FileId

		private int _itemId;
		public int ItemId {
			get { return _itemId; }
			set { _itemId = value; }
		} //ItemId

		/// <summary>
		/// A new row counts VersionFrom as null; setting IsVersionFromNull to false without ever
		/// assigning VersionFrom exposes the default value 0.
		/// </summary>
		private bool _versionFromNull = true;
		private int _versionFrom;
		public int VersionFrom {
			get {
				if (IsVersionFromNull)
					throw new InvalidOperationException("Cannot get value because it is DBNull.");

				return _versionFrom;
			}
			set {
				_versionFromNull = false;
				_versionFrom = value;
			}
		} //VersionFrom

		public bool IsVersionFromNull {
			get { return _versionFromNull; }
			set { _versionFromNull = value; }
		} //IsVersionFromNull

		/// <summary>
		/// The array reference is stored and returned as given, so changes made to that array after
		/// assignment are visible through the row.
		/// </summary>
		private byte[] _hashValue;
		public byte[] HashValue {
			get { return _hashValue; }
			set { _hashValue = value; }
		} //HashValue

		private long _fileLength;
		public long FileLength {
			get { return _fileLength; }
			set { _fileLength = value; }
		} //FileLength

		private byte _contentType;
		public byte ContentType {
			get { return _contentType; }
			set { _contentType = value; }
		} //ContentType

		private System.DateTime _creationDate;
		public System.DateTime CreationDate {
			get { return _creationDate; }
			set { _creationDate = value; }
		} //CreationDate

		private long _compressedLength;
		public long CompressedLength {
			get { return _compressedLength; }
			set { _compressedLength = value; }
		} //CompressedLength

		private byte _compressionType;
		public byte CompressionType {
			get { return _compressionType; }
			set { _compressionType = value; }
		} //CompressionType
		#endregion //Members

		#region Methods

		/// <summary>
		/// Returns a string representation of this instance.
		/// </summary>
		/// <returns>A string representation of this instance.</returns>
		public override string ToString () {
			// GetType().Name gives the most derived class rather than tbl_FileRow_Base, so the
			// text opens with the concrete row type followed by a colon.
			System.Text.StringBuilder ret = new System.Text.StringBuilder(GetType().Name);
			ret.Append(':');
			ret.Append("  FileId=");
			ret.Append(FileId);
			ret.Append("  ItemId=");
			ret.Append(ItemId);
			ret.Append("  VersionFrom=");
			ret.Append(IsVersionFromNull ? "<NULL>" : VersionFrom.ToString());
			// HashValue, declared between VersionFrom and FileLength, is not written out, so two
			// rows that differ only in HashValue produce the same text.
			ret.Append("  FileLength=");
			ret.Append(FileLength);
			ret.Append("  ContentType=");
			ret.Append(ContentType);
			ret.Append("  CreationDate=");
			ret.Append(CreationDate);
			ret.Append("  CompressedLength=");
			ret.Append(CompressedLength);
			ret.Append("  CompressionType=");
			ret.Append(CompressionType);
			return ret.ToString();
		} //ToString
		#endregion Methods

	} //class tbl_FileRow_Base

} //namespace PelteMex.Data.CodeDB
