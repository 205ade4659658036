/*
 * Holds one tbl_PendingChangeset row as four plain get/set properties with no validation. The
 * collection class fills them from readers or DataRows, leaving 0 or null where the database value
 * is NULL, and reads them back for inserts, updates and deletes.
 */
using System;


namespace PelteMex.Data.BuildDB
{
	[Serializable]
	public abstract class tbl_PendingChangesetRow_Base
	{
		#region " Column Properties "
		
		private int _DefinitionId;
		public int DefinitionId
		{
			get { return _DefinitionId; }
			set { _DefinitionId = value; }
		}
		
		private int _ChangesetId;
		public int ChangesetId
		{
			get { return _ChangesetId; }
			set { _ChangesetId = value; }
		}
		
		private string _ChangesetVersion;
		public string ChangesetVersion
		{
			get { return _ChangesetVersion; }
			set { _ChangesetVersion = value; }
		}
		
		private string _ChangesetOwner;
		public string ChangesetOwner
		{
			get { return _ChangesetOwner; }
			set { _ChangesetOwner = value; }
		}
		#endregion
	}
}
