/*
 * Concrete serializable row class; every property and ToString come from tbl_nodesRow_Base.
 */
namespace PelteMex.Data.IntegrationDB {

	using System;

	[Serializable]
	public class tbl_nodesRow : tbl_nodesRow_Base
	{
		public tbl_nodesRow() {}
	}
}
