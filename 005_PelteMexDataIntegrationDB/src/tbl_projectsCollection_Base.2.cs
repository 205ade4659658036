using System;

namespace PelteMex.Data.IntegrationDB
{
	/// <summary>
	/// An object representation of the 'tbl_projects' table.<br />
	/// </summary>
	[Serializable]
	public abstract class tbl_projectsCollection_Base
	{
		/// <summary>
		/// Constructs a new instance.
		/// </summary>
		public tbl_projectsCollection_Base(TfsIntegration db)
		{
			// Only stores the reference; MapProjectInfoRecords uses the constants below to find
			// columns.
			_db = db;
		}


		/// <summary>Name of the 'state' column as referenced by the database.</summary>
		public const string StateColumnName = "state";
		/// <summary>Name of the 'project_name' column as referenced by the database.</summary>
		public const string Project_nameColumnName = "project_name";
		/// <summary>Name of the 'last_update' column as referenced by the database.</summary>
		public const string Last_updateColumnName = "last_update";
		/// <summary>Name of the 'project_id' column as referenced by the database.</summary>
		public const string Project_idColumnName = "project_id";

		/// <summary>
		/// Kept so that subclasses share the same database object as the other collections.
		/// </summary>
		private TfsIntegration _db;
	}
}
