/*
 * Concrete serializable row class; all members come from tbl_nodes_tombstoneRow_Base.
 */
namespace PelteMex.Data.IntegrationDB {

	using System;

	[Serializable]
	public class tbl_nodes_tombstoneRow : tbl_nodes_tombstoneRow_Base
	{
		public tbl_nodes_tombstoneRow() {}
	}
}
