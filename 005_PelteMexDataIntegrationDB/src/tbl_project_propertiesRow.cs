/*
 * Concrete serializable row class; all members come from tbl_project_propertiesRow_Base.
 */
namespace PelteMex.Data.IntegrationDB {

	using System;

	[Serializable]
	public class tbl_project_propertiesRow : tbl_project_propertiesRow_Base
	{
		public tbl_project_propertiesRow() {}
	}
}
