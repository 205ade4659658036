using System;
using System.Data;


namespace PelteMex.Data.BuildDB
{
	#region tbl_WorkspaceMappingRow_Base

	/// <summary>
	/// Strongly-typed row for manipulating records in the tbl_WorkspaceMapping table.<br/>
	/// Default database: TfsBuild
	/// </summary>
	/// <remarks><b>Note:</b> Edit the derived <see cref="tbl_WorkspaceMappingRow"/> class rather than this base
	/// class to provide custom functionality.</remarks>
	[Serializable()]
	public abstract class tbl_WorkspaceMappingRow_Base
	{
		#region Private member variables and properties

		/// <summary>
		/// These fields are plain holders with no checks; strings start as null and ints as 0 until
		/// set.
		/// </summary>
		private int _WorkspaceId;

		private string _ServerItem;

		private string _LocalItem;

		private int _MappingType;

		private int _Depth;

		/// <summary>
		/// Initializes a new instance.
		/// </summary>
		public tbl_WorkspaceMappingRow_Base()
		{
		}

		#endregion
		
		#region Entity properties
			
		/// <summary>
		/// The properties only read and write the fields, with no validation or change tracking, so
		/// any value can be set.
		/// </summary>
		public int WorkspaceId
		{
			get { return _WorkspaceId; }
			set { _WorkspaceId = value; }
		}
		
		public string ServerItem
		{
			get { return _ServerItem; }
			set { _ServerItem = value; }
		}
		
		public string LocalItem
		{
			get { return _LocalItem; }
			set { _LocalItem = value; }
		}
		
		public int MappingType
		{
			get { return _MappingType; }
			set { _MappingType = value; }
		}
		
		public int Depth
		{
			get { return _Depth; }
			set { _Depth = value; }
		}
		
		#endregion
	}
	#endregion
}
