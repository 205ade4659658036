/*
 * Concrete serializable group row; all members come from tbl_gss_groupsRow_Base.
 */
using System;
using PelteMex.Data.IntegrationDB;

namespace PelteMex.Data.IntegrationDB
{
	#region tbl_gss_groupsRow
	
	[Serializable]
	public class tbl_gss_groupsRow : tbl_gss_groupsRow_Base
	{
	}
	
	#endregion
} // end namespace
