using System;

namespace PelteMex.Data.IntegrationDB
{
	/// <summary>
	/// An object representation of the 'tbl_security_permission_cache' table.<br />
	/// </summary>
	[Serializable]
	public class tbl_security_permission_cacheCollection : tbl_security_permission_cacheCollection_Base
	{
		/// <summary>
		/// Constructs a new instance.
		/// </summary>
		internal tbl_security_permission_cacheCollection(TfsIntegration db) : base(db)
		{
		}
	}
}
