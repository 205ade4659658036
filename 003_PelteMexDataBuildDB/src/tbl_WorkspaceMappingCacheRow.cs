/*
 * Concrete serializable workspace mapping cache row, adding nothing to its base.
 */
using System;


namespace PelteMex.Data.BuildDB
{	
	
	[Serializable]
	public class tbl_WorkspaceMappingCacheRow : tbl_WorkspaceMappingCacheRow_Base
	{
	}
}
