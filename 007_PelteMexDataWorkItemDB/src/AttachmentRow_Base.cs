using System;
using System.Text;

namespace PelteMex.Data.WorkItemDB
{
	#region AttachmentRow_Base Class 

	/// <summary>
	/// Attachment_Base provides the base class to work with a database table.
	/// </summary>
	[Serializable]
	public abstract class AttachmentRow_Base
	{
		#region Private Fields

		private int _fileID; 

		private string _fileGuid; 

		/// <summary>
		/// Holds the raw file bytes; this type does no copying, so callers share the array.
		/// </summary>
		private byte[] _fileContent; 

		private string _identityName; 

		/// <summary>
		/// Stays DateTime.MinValue until it is set.
		/// </summary>
		private DateTime _creationDate; 

		private string _projectUri; 

		#endregion

		#region Constructors

		public AttachmentRow_Base() {}

		#endregion

		#region Public Properties

		/// <summary>
		///	FileID.
		/// </summary>
		public int FileID 
		{
			get { return _fileID; } 
			set { _fileID = value; }
		}

		/// <summary>
		///	FileGuid.
		/// </summary>
		public string FileGuid 
		{
			get { return _fileGuid; } 
			set { _fileGuid = value; }
		}

		/// <summary>
		///	FileContent.
		/// </summary>
		public byte[] FileContent 
		{
			get { return _fileContent; } 
			set { _fileContent = value; }
		}

		/// <summary>
		///	IdentityName.
		/// </summary>
		public string IdentityName 
		{
			get { return _identityName; } 
			set { _identityName = value; }
		}

		/// <summary>
		///	CreationDate.
		/// </summary>
		public DateTime CreationDate 
		{
			get { return _creationDate; } 
			set { _creationDate = value; }
		}

		/// <summary>
		///	ProjectUri.
		/// </summary>
		public string ProjectUri 
		{
			get { return _projectUri; } 
			set { _projectUri = value; }
		}

		#endregion

		#region ToString Method

		/// <summary>Converts the value of this instance to a String.</summary>
		public override string ToString()
		{
			// FileContent is appended as an object, so it shows the array's type name, not its
			// bytes. Null properties add nothing after their label.
			StringBuilder result = new StringBuilder(GetType().Name);
			result.Append(':');
			result.Append("  FileID=");
			result.Append(FileID);
			result.Append("  FileGuid=");
			result.Append(FileGuid);
			result.Append("  FileContent=");
			result.Append(FileContent);
			result.Append("  IdentityName=");
			result.Append(IdentityName);
			result.Append("  CreationDate=");
			result.Append(CreationDate);
			result.Append("  ProjectUri=");
			result.Append(ProjectUri);
			return result.ToString();
		}

		#endregion

	}

	#endregion

}
