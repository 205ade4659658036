/*
 * Exposes the attachment collection through a constructor that only code in this assembly can
 * call, handing the database object to the base class.
 */
namespace PelteMex.Data.WorkItemDB {
	using System.Xml.Serialization;

	/// <include file='doc/PrimaryKeyCollection.doc' path='PrimaryKeyCollection/Members/Class[@name="AttachmentCollection"]/*' />
	public class AttachmentCollection : AttachmentCollection_Base {     
		internal AttachmentCollection(TfsWorkItemTrackingAttachment db) : base(db) {
		}
	}
}
