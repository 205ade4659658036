/*
 * Serializable base row that holds a file type and an extension as plain string properties, with
 * no validation on set.
 */
using System.Text;

namespace PelteMex.Data.CodeDB
{
    // DTO
	[System.Serializable]
	public abstract class tbl_ExtensionRow_Base
	{
		public tbl_ExtensionRow_Base()
		{
		}

		public string FileType
		{
			get { return _fileType; }
			set { _fileType = value; }
		}
		public string Extension
		{
			get { return _extension; }
			set { _extension = value; }
		}
		/// <summary>
		/// Starts with the runtime type's name, then the two labelled values; a null property
		/// appends nothing after its equals sign.
		/// </summary>
		public override string ToString()
		{
			StringBuilder stringBuilder = new StringBuilder(GetType().Name);
			stringBuilder.Append(':');

			stringBuilder.Append("  FileType=");
			stringBuilder.Append(this.FileType);

			stringBuilder.Append("  Extension=");
			stringBuilder.Append(this.Extension);
			return stringBuilder.ToString();
		}

		private string _fileType;
		private string _extension;
	}
}
