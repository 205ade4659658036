using System;

namespace PelteMex.Data.IntegrationDB
{
	/// <summary>
	/// An object representation of the 'tbl_link' table.<br />
	/// </summary>
	[Serializable]
	public abstract class tbl_linkCollection_Base
	{
		/// <summary>
		/// Constructs a new instance.
		/// </summary>
		public tbl_linkCollection_Base(TfsIntegration db)
		{
			// Only stores the reference; this class offers column name constants used by
			// MapTfsLinkRecords.
			_db = db;
		}


		/// <summary>Name of the 'fk_registry_entry_id' column as referenced by the database.</summary>
		public const string Fk_registry_entry_idColumnName = "fk_registry_entry_id";
		/// <summary>Name of the 'context1' column as referenced by the database.</summary>
		public const string Context1ColumnName = "context1";
		/// <summary>Name of the 'context2' column as referenced by the database.</summary>
		public const string Context2ColumnName = "context2";

		/// <summary>
		/// Kept so that subclasses share the same database object as the other collections.
		/// </summary>
		private TfsIntegration _db;
	}
}
