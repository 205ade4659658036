namespace PelteMex.Data.WorkItemDB
{
	/// <summary>
	/// The base class that implements properties of a &lt;see cref="WorkItemDeletedFilesRow"/&gt; object (which 
	/// represents a record in a database table).
	/// </summary>
	[System.Serializable]
	public abstract class WorkItemDeletedFilesRow_Base {

		#region Columns

		#region FilePath
		private string _filePath ;

		/// <summary>
		/// Gets/sets the value of the FilePath column.
		/// </summary>
		public string FilePath {
			get { return  _filePath ; }
			set { _filePath = value ; }
		}
		#endregion // FilePath

		#region OriginalName
		private string _originalName ;

		/// <summary>
		/// Gets/sets the value of the OriginalName column.
		/// </summary>
		public string OriginalName {
			get { return  _originalName ; }
			set { _originalName = value ; }
		}
		#endregion // OriginalName

		#endregion // end of Columns



		/// <summary>
		/// Parameterless constructor.
		/// </summary>
		public WorkItemDeletedFilesRow_Base()
		{
		}

		/// <summary>
		/// Returns a debug-friendly string for this instance.
		/// </summary>
		public override string ToString()
		{
			// The string starts with the runtime type name, so a derived row class shows its own
			// name rather than the base name.
			System.Text.StringBuilder __sb = new System.Text.StringBuilder(GetType().Name);
             __sb.Append(":");

            __sb.Append("  FilePath=");
            // A null FilePath appends nothing, so it shows as an empty value instead of throwing.
            __sb.Append(FilePath);
               __sb.Append("  OriginalName=");
            __sb.Append(OriginalName);
            return __sb.ToString();
		}

	}
}
