using System;

namespace PelteMex.Data.IntegrationDB
{
	/// <summary>
	/// An object representation of the 'tbl_security_permission_cache' table.<br />
	/// </summary>
	[Serializable]
	public abstract class tbl_security_permission_cacheCollection_Base
	{
		/// <summary>
		/// Constructs a new instance.
		/// </summary>
		public tbl_security_permission_cacheCollection_Base(TfsIntegration db)
		{
			// Only stores the reference; this collection offers column name constants but no
			// queries.
			_db = db;
		}


		/// <summary>Name of the 'object_id' column as referenced by the database.</summary>
		public const string Object_idColumnName = "object_id";
		/// <summary>Name of the 'oid_hash' column as referenced by the database.</summary>
		public const string Oid_hashColumnName = "oid_hash";
		/// <summary>Name of the 'action_id' column as referenced by the database.</summary>
		public const string Action_idColumnName = "action_id";
		/// <summary>Name of the 'sid' column as referenced by the database.</summary>
		public const string SidColumnName = "sid";
		/// <summary>Name of the 'granted' column as referenced by the database.</summary>
		public const string GrantedColumnName = "granted";

		/// <summary>
		/// Kept so that subclasses share the same database object as the other collections.
		/// </summary>
		private TfsIntegration _db;
	}
}
