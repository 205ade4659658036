/*
 * Concrete update lock collection; its internal constructor lets only this assembly create it.
 */
using PelteMex.Data.IntegrationDB;

namespace PelteMex.Data.IntegrationDB
{
	#region tbl_security_updatelockCollection
	
	public class tbl_security_updatelockCollection : tbl_security_updatelockCollection_Base
	{
		internal tbl_security_updatelockCollection(TfsIntegration db) : base(db) {}
	}

	#endregion
} // end namespace
