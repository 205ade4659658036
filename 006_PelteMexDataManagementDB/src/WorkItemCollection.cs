using System.Data.SqlClient;

namespace PelteMex.Data.ManagementDB
{
	/// <summary>
	/// Class for <see cref="WorkItemCollection"/> objects.
	/// </summary>	
	public class WorkItemCollection : WorkItemCollection_Base
	{
		/// <summary>
		/// Class constructor.
		/// </summary>
		internal WorkItemCollection(TFSDB db) : base(db) {}
	}
}
