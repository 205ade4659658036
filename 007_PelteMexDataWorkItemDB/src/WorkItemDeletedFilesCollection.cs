/*
 * Exposes the deleted files collection through a constructor that only code in this assembly can
 * call, handing the database object to the base class.
 */
namespace PelteMex.Data.WorkItemDB {
	using System.Xml.Serialization;

	/// <include file='doc/PrimaryKeyCollection.doc' path='PrimaryKeyCollection/Members/Class[@name="WorkItemDeletedFilesCollection"]/*' />
	public class WorkItemDeletedFilesCollection : WorkItemDeletedFilesCollection_Base {     
		internal WorkItemDeletedFilesCollection(TfsWorkItemTracking db) : base(db) {
		}
	}
}
