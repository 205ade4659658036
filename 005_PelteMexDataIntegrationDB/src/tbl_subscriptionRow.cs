/*
 * Concrete serializable subscription row; all members come from tbl_subscriptionRow_Base.
 */
using System;
using PelteMex.Data.IntegrationDB;

namespace PelteMex.Data.IntegrationDB
{
	#region tbl_subscriptionRow
	
	[Serializable]
	public class tbl_subscriptionRow : tbl_subscriptionRow_Base
	{
	}
	
	#endregion
} // end namespace
