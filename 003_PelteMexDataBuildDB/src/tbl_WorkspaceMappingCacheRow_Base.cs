/*
 * Carries one record as eight plain get/set properties: an int WorkspaceId and seven strings, with
 * no validation or other logic. Being abstract, it is instantiated through
 * tbl_WorkspaceMappingCacheRow, and each field starts at 0 or null until set.
 */
using System;


namespace PelteMex.Data.BuildDB
{	
	[Serializable]
	public abstract class tbl_WorkspaceMappingCacheRow_Base
	{
		#region " Column Properties "
		
		private int _WorkspaceId;
		public int WorkspaceId
		{
			get { return _WorkspaceId; }
			set { _WorkspaceId = value; }
		}
		
		private string _ParentStart;
		public string ParentStart
		{
			get { return _ParentStart; }
			set { _ParentStart = value; }
		}
		
		private string _ChildStart;
		public string ChildStart
		{
			get { return _ChildStart; }
			set { _ChildStart = value; }
		}
		
		private string _ParentEnd;
		public string ParentEnd
		{
			get { return _ParentEnd; }
			set { _ParentEnd = value; }
		}
		
		private string _ChildEnd;
		public string ChildEnd
		{
			get { return _ChildEnd; }
			set { _ChildEnd = value; }
		}
		
		private string _ServerItem;
		public string ServerItem
		{
			get { return _ServerItem; }
			set { _ServerItem = value; }
		}
		
		private string _LocalItem;
		public string LocalItem
		{
			get { return _LocalItem; }
			set { _LocalItem = value; }
		}
		
		/// <summary>
		/// Inside this class the name Type finds this property first, so code here that needs
		/// System.Type must write the full name.
		/// </summary>
		private string _Type;
		public string Type
		{
			get { return _Type; }
			set { _Type = value; }
		}
		#endregion
	}
}
