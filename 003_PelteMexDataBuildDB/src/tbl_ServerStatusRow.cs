/*
 * Serializable row class adding nothing to tbl_ServerStatusRow_Base.
 */
using System;

namespace PelteMex.Data.BuildDB {
	[Serializable]
	public class tbl_ServerStatusRow : tbl_ServerStatusRow_Base {
		public tbl_ServerStatusRow() : base() { }
	}
}
