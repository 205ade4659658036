/*
 * Concrete serializable row class that adds nothing; every member comes from
 * tbl_security_ismember_cacheRow_Base.
 */
using System;
using PelteMex.Data.IntegrationDB;

namespace PelteMex.Data.IntegrationDB
{
	#region tbl_security_ismember_cacheRow
	
	[Serializable]
	public class tbl_security_ismember_cacheRow : tbl_security_ismember_cacheRow_Base
	{
	}
	
	#endregion
} // end namespace
