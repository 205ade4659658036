/*
 * Exposes the long texts collection through a constructor that only code in this assembly can
 * call, handing the database object to the base class.
 */
namespace PelteMex.Data.WorkItemDB {
	using System.Xml.Serialization;

	/// <include file='doc/PrimaryKeyCollection.doc' path='PrimaryKeyCollection/Members/Class[@name="WorkItemLongTextsCollection"]/*' />
	public class WorkItemLongTextsCollection : WorkItemLongTextsCollection_Base {     
		internal WorkItemLongTextsCollection(TfsWorkItemTracking db) : base(db) {
		}
	}
}
