/*
 * Serializable data holder for a workspace-template record: five private fields behind plain
 * get/set properties with no validation.
 */
using System;

namespace PelteMex.Data.BuildDB {
	[Serializable]
	public abstract class tbl_WorkspaceTemplateRow_Base {
		private int _WorkspaceId;
		private int _DefinitionId;
		/// <summary>
		/// Holds DateTime.MinValue, the default, until a value is assigned.
		/// </summary>
		private System.DateTime _LastModifiedDate;
		private string _LastModifiedBy;
		private bool _Dirty;
		public tbl_WorkspaceTemplateRow_Base() {}
		public int WorkspaceId {
			get { return _WorkspaceId; }
			set { _WorkspaceId = value; }
		}
		public int DefinitionId {
			get { return _DefinitionId; }
			set { _DefinitionId = value; }
		}
		public System.DateTime LastModifiedDate {
			get { return _LastModifiedDate; }
			set { _LastModifiedDate = value; }
		}
		public string LastModifiedBy {
			get { return _LastModifiedBy; }
			set { _LastModifiedBy = value; }
		}
		public bool Dirty {
			get { return _Dirty; }
			set { _Dirty = value; }
		}
	}
}
