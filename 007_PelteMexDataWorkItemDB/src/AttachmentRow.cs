using System;

namespace PelteMex.Data.WorkItemDB
{
	#region AttachmentRow Class

	/// <summary>
	/// Represents a record of the Attachment table.
	/// </summary>
	[Serializable]
	public class AttachmentRow : AttachmentRow_Base 
	{
		#region Constructors

		/// <summary>
		/// Empty subclass; all members come from AttachmentRow_Base.
		/// </summary>
		public AttachmentRow() {}

		#endregion

	}

	#endregion

}
