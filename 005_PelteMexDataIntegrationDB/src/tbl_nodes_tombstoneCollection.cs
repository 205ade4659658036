using PelteMex.Data;

namespace PelteMex.Data.IntegrationDB
{
	// ------------------------------------------------------------------------
	// <summary>
	//	Represents a collection of all rows in a table or rows that meet a 
	//	certain condition.
	// </summary>	
	//	<remarks>
	//	Use this class to populate rows from a table into a collection of type 
	//	tbl_nodes_tombstoneRow.
	//	<p>
	//		Table:&nbsp;dbo.tbl_nodes_tombstone
	//		<br />
	//		Last Modified: 4/12/2010 6:27:45 AM
	//	</p>
	//	</remarks>
	public class tbl_nodes_tombstoneCollection : tbl_nodes_tombstoneCollection_Base 
	{
		/// <summary>
		/// Internal constructor, so only code in this assembly can create an instance.
		/// </summary>
		internal tbl_nodes_tombstoneCollection(TfsIntegration db) : base(db) {}
	}
}
