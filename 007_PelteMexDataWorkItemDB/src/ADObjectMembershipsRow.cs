/*
 * Serializable row type that adds only a public parameterless constructor to its base.
 */
namespace PelteMex.Data.WorkItemDB {
	using System;
	using System.Data.SqlTypes;
	
	[Serializable()]
	public class  ADObjectMembershipsRow : ADObjectMembershipsRow_Base {
		public ADObjectMembershipsRow() : base() {}
	}
}
