/*
 * Concrete serializable row class; all members come from tbl_tmp_get_nodesRow_Base.
 */
using System;
using PelteMex.Data.IntegrationDB;

namespace PelteMex.Data.IntegrationDB
{
	#region tbl_tmp_get_nodesRow
	
	[Serializable]
	public class tbl_tmp_get_nodesRow : tbl_tmp_get_nodesRow_Base
	{
	}
	
	#endregion
} // end namespace
