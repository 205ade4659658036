using System.Data.SqlClient;

namespace PelteMex.Data.BuildDB
{
	/// <summary>
	/// A container of tbl_BuildQueueRow objects.
	/// </summary>
	/// <remarks>
	/// All customizations should be made in tbl_BuildQueueCollection.cs.
	/// </remarks>
	public class tbl_BuildQueueCollection : tbl_BuildQueueCollection_Base
	{
        /// <summary>
        /// The constructor is internal, so collections can only be created from inside this
        /// assembly.
        /// </summary>
        internal tbl_BuildQueueCollection(TfsBuild db)
            : base(db)
        {
        }
	}
}
