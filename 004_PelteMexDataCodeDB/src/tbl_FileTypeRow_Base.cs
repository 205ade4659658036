using System;
using System.Text;

namespace PelteMex.Data.CodeDB
{
	/// <summary>
	/// A plain holder for one file type row, with no null tracking; unset fields keep their
	/// defaults, null, false and 0.
	/// </summary>
	[Serializable]
	public abstract class tbl_FileTypeRow_Base
	{
		private string _fileType;
		private bool _allowMultipleCheckout;
		private int _fileTypeId;
		
		#region Constructor
		/// <summary>
		/// Initialize instance
		/// </summary>
		public tbl_FileTypeRow_Base() {}
		#endregion	// End of Constructor
		
		#region Public Properties
		/// <summary>
		/// Value of the FileType.
		/// </summary>
		public string FileType
		{
			get
			{
				return _fileType;
			}
			set
			{
				_fileType = value;
			}
		}
		/// <summary>
		/// Value of the AllowMultipleCheckout.
		/// </summary>
		public bool AllowMultipleCheckout
		{
			get
			{
				return _allowMultipleCheckout;
			}
			set
			{
				_allowMultipleCheckout = value;
			}
		}
		/// <summary>
		/// Value of the FileTypeId.
		/// </summary>
		public int FileTypeId
		{
			get
			{
				return _fileTypeId;
			}
			set
			{
				_fileTypeId = value;
			}
		}
		#endregion	// End of Public Properties
		
		#region ToString
		/// <summary>
		/// Print field names and contents to String.
		/// </summary>
		public override string ToString()
		{
			// ToString starts with the runtime type name, so subclasses show their own name.
			StringBuilder buffer = new StringBuilder(GetType().Name);
			buffer.Append(':');
			
			buffer.Append("  FileType=");
			buffer.Append(FileType);
			buffer.Append("  AllowMultipleCheckout=");
			buffer.Append(AllowMultipleCheckout);
			buffer.Append("  FileTypeId=");
			buffer.Append(FileTypeId);

			return buffer.ToString();
		}
		#endregion	// End of ToString
	}	// End of tbl_FileTypeRow_Base Class
}	// End of namespace
