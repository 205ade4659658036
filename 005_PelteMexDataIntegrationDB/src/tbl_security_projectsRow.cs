/*
 * Concrete serializable project row; all members come from tbl_security_projectsRow_Base.
 */
using System;
using PelteMex.Data.IntegrationDB;

namespace PelteMex.Data.IntegrationDB
{
	#region tbl_security_projectsRow
	
	[Serializable]
	public class tbl_security_projectsRow : tbl_security_projectsRow_Base
	{
	}
	
	#endregion
} // end namespace
