namespace PelteMex.Data.WorkItemDB 
{
	/// <summary>
	/// The base class for <see cref="BuildUriRow"/> that
	/// holds the values of a row.
	/// </summary>
	[System.Serializable]
	public abstract class BuildUriRow_Base
	{
		/// <summary>
		/// Field values of one BuildUriRow row, exposed through the properties below.
		/// </summary>
		private int _buildUriID;
		private string _project;
		private string _build;
		private string _uri;

		public BuildUriRow_Base()
		{
		}

#region +Properties

		public int BuildUriID {
			get {
				return _buildUriID;
			}
			set {
				_buildUriID = value;
			}
		}
		
		public string Project {
			get {
				return _project;
			}
			set {
				_project = value;
			}
		}
		
		public string Build {
			get {
				return _build;
			}
			set {
				_build = value;
			}
		}
		
		public string URI {
			get {
				return _uri;
			}
			set {
				_uri = value;
			}
		}
#endregion

#region -Generate
		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			// Output looks like "BuildUriRow:  BuildUriID=5  Project=...  Build=...  URI=...". A
			// null string appends as empty text.
			System.Text.StringBuilder builder = new System.Text.StringBuilder(GetType().Name);
			builder.Append(':');
			
			builder.Append("  BuildUriID=");
			builder.Append(BuildUriID);
			
			builder.Append("  Project=");
			builder.Append(Project);
			
			builder.Append("  Build=");
			builder.Append(Build);
			
			builder.Append("  URI=");
			builder.Append(URI);
			
			return builder.ToString();
		}
#endregion
	}
}
