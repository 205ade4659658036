/*
 * Concrete, serializable row type that adds nothing to tbl_BuildAgentRow_Base.
 */
using System;

namespace PelteMex.Data.BuildDB {
	[Serializable]
	public class tbl_BuildAgentRow : tbl_BuildAgentRow_Base {
		public tbl_BuildAgentRow() : base() { }
	}
}
