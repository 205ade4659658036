/*
 * Holds one changeset record's values in plain fields behind properties and renders them as text.
 * CheckInNoteId can be null: a separate flag marks it as null, and reading the value while the
 * flag is set throws. ToString checks that flag, so a null note id prints as <NULL> instead of
 * throwing.
 */
namespace PelteMex.Data.CodeDB
{
    using System;

	/// <summary>
	/// The base class for <see cref="tbl_ChangeSetRow"/> that 
	/// represents a strongly typed row of the tbl_ChangeSet table.
	/// </summary>
	[Serializable]
	public abstract class tbl_ChangeSetRow_Base
	{
		#region Private Variables

		private int _changeSetId;
		private int _ownerId;
		private DateTime _creationDate;
		private string _comment;
		private int _checkInNoteId;
		private int _committerId;
		/// <summary>
		/// Starts true, so a new row reports a null note id until CheckInNoteId is assigned.
		/// </summary>
		private bool _checkInNoteIdNull = true;

		#endregion

		#region Constructors

		public tbl_ChangeSetRow_Base() {}
		
		#endregion

		#region Public Properties

		public int ChangeSetId
		{
			get { return _changeSetId; }
			set { _changeSetId = value; }
		}
					
		public int OwnerId
		{
			get { return _ownerId; }
			set { _ownerId = value; }
		}
					
		public DateTime CreationDate
		{
			get { return _creationDate; }
			set { _creationDate = value; }
		}
					
		public string Comment
		{
			get { return _comment; }
			set { _comment = value; }
		}
					
		public int CheckInNoteId
		{
			get
			{
			    if (IsCheckInNoteIdNull)
				    throw new InvalidOperationException("Cannot get value because it is DBNull.");
				return _checkInNoteId;
			}
			
			set
			{
			    // Clearing the flag before storing lets later reads succeed. Setting
			    // IsCheckInNoteIdNull back to true hides the stored value again without erasing
			    // it.
			    _checkInNoteIdNull = false;
			    _checkInNoteId = value;
			}
		}
		
		public bool IsCheckInNoteIdNull
		{
			get { return _checkInNoteIdNull; }
			set	{ _checkInNoteIdNull = value; }
		}
					
		public int CommitterId
		{
			get { return _committerId; }
			set { _committerId = value; }
		}
					
		#endregion
		
		#region Misc Methods
		
		/// <summary>
		/// Returns a System.String that represents the current tbl_ChangeSetRow.
		/// </summary>
		public override string ToString()
		{
			// Starts with the runtime type name, so a derived row prints its own name, e.g.
			// "tbl_ChangeSetRow:  ChangeSetId=5  OwnerId=2 ...".
			System.Text.StringBuilder dataStringBuilder = new System.Text.StringBuilder(GetType().Name);
			dataStringBuilder.Append(':');
		
			dataStringBuilder.Append(@"  ChangeSetId=");
			dataStringBuilder.Append(ChangeSetId);
			dataStringBuilder.Append(@"  OwnerId=");
			dataStringBuilder.Append(OwnerId);
			dataStringBuilder.Append(@"  CreationDate=");
			dataStringBuilder.Append(CreationDate);
			dataStringBuilder.Append(@"  Comment=");
			// A null comment appends nothing, so the text shows "Comment=" with no value.
			dataStringBuilder.Append(Comment);
			dataStringBuilder.Append(@"  CheckInNoteId=");
			dataStringBuilder.Append(IsCheckInNoteIdNull ? "<NULL>" : CheckInNoteId.ToString());
			dataStringBuilder.Append(@"  CommitterId=");
			dataStringBuilder.Append(CommitterId);
		
			return dataStringBuilder.ToString();
		}
		
		#endregion
	}
}
