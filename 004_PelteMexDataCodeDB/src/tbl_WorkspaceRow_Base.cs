/*
 * Holds one tbl_Workspace record as settable properties, and CheckInNoteId is the only nullable
 * column. Its flag starts true, is cleared by the setter and makes the getter throw while set.
 * ToString joins every property into one line and prints <NULL> for an unassigned CheckInNoteId.
 */
using System;

namespace PelteMex.Data.CodeDB {
	/// <summary>
	/// Represents a record of the 'tbl_Workspace' table.
	/// </summary>
	[Serializable]
	public abstract class tbl_WorkspaceRow_Base {

		/// <summary>
		/// Constructs a new instance.
		/// </summary>
		public tbl_WorkspaceRow_Base () {
		} //tbl_WorkspaceRow

		#region Members

		private int _workspaceId;
		public int WorkspaceId {
			get { return _workspaceId; }
			set { _workspaceId = value; }
		} //WorkspaceId

		private int _ownerId;
		public int OwnerId {
			get { return _ownerId; }
			set { _ownerId = value; }
		} //OwnerId

		private string _workspaceName;
		public string WorkspaceName {
			get { return _workspaceName; }
			set { _workspaceName = value; }
		} //WorkspaceName

		private byte _type;
		public byte Type {
			get { return _type; }
			set { _type = value; }
		} //Type

		private string _comment;
		public string Comment {
			get { return _comment; }
			set { _comment = value; }
		} //Comment

		/// <summary>
		/// CreationDate and LastAccessDate are non-nullable DateTime values, so an unassigned row
		/// carries DateTime.MinValue, which ToString prints in the current culture's format.
		/// </summary>
		private System.DateTime _creationDate;
		public System.DateTime CreationDate {
			get { return _creationDate; }
			set { _creationDate = value; }
		} //CreationDate

		private string _computer;
		public string Computer {
			get { return _computer; }
			set { _computer = value; }
		} //Computer

		private string _policyOverrideComment;
		public string PolicyOverrideComment {
			get { return _policyOverrideComment; }
			set { _policyOverrideComment = value; }
		} //PolicyOverrideComment

		private System.DateTime _lastAccessDate;
		public System.DateTime LastAccessDate {
			get { return _lastAccessDate; }
			set { _lastAccessDate = value; }
		} //LastAccessDate

		/// <summary>
		/// Starts true, so reading CheckInNoteId before any assignment throws
		/// InvalidOperationException. Setting IsCheckInNoteIdNull back to true later hides the
		/// stored number but keeps it.
		/// </summary>
		private bool _checkInNoteIdNull = true;
		private int _checkInNoteId;
		public int CheckInNoteId {
			get {
				if (IsCheckInNoteIdNull)
					throw new InvalidOperationException("Cannot get value because it is DBNull.");

				return _checkInNoteId;
			}
			set {
				_checkInNoteIdNull = false;
				_checkInNoteId = value;
			}
		} //CheckInNoteId

		public bool IsCheckInNoteIdNull {
			get { return _checkInNoteIdNull; }
			set { _checkInNoteIdNull = value; }
		} //IsCheckInNoteIdNull

		private bool _hasRenames;
		public bool HasRenames {
			get { return _hasRenames; }
			set { _hasRenames = value; }
		} //HasRenames
		#endregion //Members

		#region Methods

		/// <summary>
		/// Returns a string representation of this instance.
		/// </summary>
		/// <returns>A string representation of this instance.</returns>
		public override string ToString () {
			// The runtime class name opens the text, so a tbl_WorkspaceRow prints as
			// "tbl_WorkspaceRow:  WorkspaceId=..." rather than with the base class name.
			System.Text.StringBuilder ret = new System.Text.StringBuilder(GetType().Name);
			ret.Append(':');
			ret.Append("  WorkspaceId=");
			ret.Append(WorkspaceId);
			ret.Append("  OwnerId=");
			ret.Append(OwnerId);
			ret.Append("  WorkspaceName=");
			ret.Append(WorkspaceName);
			ret.Append("  Type=");
			ret.Append(Type);
			// Null strings such as an unset Comment, Computer or PolicyOverrideComment append
			// nothing, leaving the name followed by an empty value.
			ret.Append("  Comment=");
			ret.Append(Comment);
			ret.Append("  CreationDate=");
			ret.Append(CreationDate);
			ret.Append("  Computer=");
			ret.Append(Computer);
			ret.Append("  PolicyOverrideComment=");
			ret.Append(PolicyOverrideComment);
			ret.Append("  LastAccessDate=");
			ret.Append(LastAccessDate);
			ret.Append("  CheckInNoteId=");
			// The flag is tested first because the getter would throw; with CheckInNoteId = 12 the
			// text reads "CheckInNoteId=12", otherwise "CheckInNoteId=<NULL>".
			ret.Append(IsCheckInNoteIdNull ? "<NULL>" : CheckInNoteId.ToString());
			ret.Append("  HasRenames=");
			ret.Append(HasRenames);
			return ret.ToString();
		} //ToString
		#endregion Methods

	} //class tbl_WorkspaceRow_Base

} //namespace PelteMex.Data.CodeDB
