/*
 * Exposes the user permissions collection through a constructor that only code in this assembly
 * can call, handing the database object to the base class.
 */
namespace PelteMex.Data.WorkItemDB {
	using System.Xml.Serialization;

	/// <include file='doc/PrimaryKeyCollection.doc' path='PrimaryKeyCollection/Members/Class[@name="UserPermissionsCollection"]/*' />
	public class UserPermissionsCollection : UserPermissionsCollection_Base {     
		internal UserPermissionsCollection(TfsWorkItemTracking db) : base(db) {
		}
	}
}
