using System.Data.SqlClient;

namespace PelteMex.Data.ManagementDB
{
	/// <summary>
	/// Class for <see cref="WorkItemTextDefintionsCollection"/> objects.
	/// </summary>	
	public class WorkItemTextDefintionsCollection : WorkItemTextDefintionsCollection_Base
	{
		/// <summary>
		/// Class constructor.
		/// </summary>
		internal WorkItemTextDefintionsCollection(TFSDB db) : base(db) {}
	}
}
