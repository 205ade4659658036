/*
 * Serializable xxTree row type that adds only a parameterless constructor.
 */
namespace PelteMex.Data.WorkItemDB {
	using System;
	using System.Data.SqlTypes;
	
	[Serializable()]
	public class  xxTreeRow : xxTreeRow_Base {
		public xxTreeRow() : base() {}
	}
}
