namespace PelteMex.Data.ManagementDB
{
	/// <summary>
	/// This is a public class implementing the CodeSmith generated abstract class
	///  <see cref="Objects_SecurityCollection_Base"/> that is the basis
	/// for manipulating all records in and around the [Objects_Security] table.
	/// It has the same public interface as the base class. It may be used to add business
	/// logic that uses the Data Access Logic in the base class. Any additions shall go here,
	/// not in <see cref="Objects_SecurityCollection_Base"/>.
	/// </summary>
	public class Objects_SecurityCollection : Objects_SecurityCollection_Base
	{
		/// <summary>
		/// Internal constructor, so only code in this assembly can create the collection around a
		/// TFSDB.
		/// </summary>
		internal Objects_SecurityCollection(TFSDB db)
			: base(db) {
		}
	}
}
