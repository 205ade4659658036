using System;
using PelteMex.Data;

namespace PelteMex.Data.IntegrationDB
{
	/// <summary>
	/// Class <c>Row</c> mapped to table <c>dbo.tbl_link</c>
	/// </summary>	
	[Serializable]
	public abstract class tbl_linkRow_Base
	{
		/// <summary>
		/// These fields match dbo.tbl_link columns; the class has no key and no database access of
		/// its own.
		/// </summary>
		private int _fk_source_registry_entry_id;
		private string _source_artifact_type_name;
		private string _link_name;
		private string _sink_registry_entry_type;
		private string _sink_artifact_type_name;
		private int _fk_registry_entry_id;
		private string _context1;
		private string _context2;

		public tbl_linkRow_Base()
		{
		}

		/// <summary>
		/// Gets or sets the value for column <c>fk_source_registry_entry_id</c> in table 
		/// <c>dbo.tbl_link</c>. 
		/// </summary>
		public int Fk_source_registry_entry_id
		{
			get { return _fk_source_registry_entry_id; }
			set { _fk_source_registry_entry_id = value; }
		}

		/// <summary>
		/// Gets or sets the value for column <c>source_artifact_type_name</c> in table 
		/// <c>dbo.tbl_link</c>. 
		/// </summary>
		public string Source_artifact_type_name
		{
			get { return _source_artifact_type_name; }
			set { _source_artifact_type_name = value; }
		}

		/// <summary>
		/// Gets or sets the value for column <c>link_name</c> in table 
		/// <c>dbo.tbl_link</c>. 
		/// </summary>
		public string Link_name
		{
			get { return _link_name; }
			set { _link_name = value; }
		}

		/// <summary>
		/// Gets or sets the value for column <c>sink_registry_entry_type</c> in table 
		/// <c>dbo.tbl_link</c>. 
		/// </summary>
		public string Sink_registry_entry_type
		{
			get { return _sink_registry_entry_type; }
			set { _sink_registry_entry_type = value; }
		}

		/// <summary>
		/// Gets or sets the value for column <c>sink_artifact_type_name</c> in table 
		/// <c>dbo.tbl_link</c>. 
		/// </summary>
		public string Sink_artifact_type_name
		{
			get { return _sink_artifact_type_name; }
			set { _sink_artifact_type_name = value; }
		}

		/// <summary>
		/// Gets or sets the value for column <c>fk_registry_entry_id</c>.
		/// Many link rows can share one registry entry id.
		/// </summary>
		public int Fk_registry_entry_id
		{
			get { return _fk_registry_entry_id; }
			set { _fk_registry_entry_id = value; }
		}

		/// <summary>
		/// Gets or sets the value for column <c>context1</c>.
		/// </summary>
		public string Context1
		{
			get { return _context1; }
			set { _context1 = value; }
		}

		/// <summary>
		/// Gets or sets the value for column <c>context2</c>.
		/// </summary>
		public string Context2
		{
			get { return _context2; }
			set { _context2 = value; }
		}

		public override string ToString()
		{
			// Starts the text with the runtime type name, so a subclass shows its own name. A null
			// string field is added as empty text.
			System.Text.StringBuilder sb = new System.Text.StringBuilder(this.GetType().Name);
			sb.Append(':');
			sb.Append("  Fk_source_registry_entry_id="); sb.Append(Fk_source_registry_entry_id);
			sb.Append("  Source_artifact_type_name="); sb.Append(Source_artifact_type_name);
			sb.Append("  Link_name="); sb.Append(Link_name);
			sb.Append("  Sink_registry_entry_type="); sb.Append(Sink_registry_entry_type);
			sb.Append("  Sink_artifact_type_name="); sb.Append(Sink_artifact_type_name);
			sb.Append("  Fk_registry_entry_id="); sb.Append(Fk_registry_entry_id);
			sb.Append("  Context1="); sb.Append(Context1);
			sb.Append("  Context2="); sb.Append(Context2);
			return sb.ToString();
		}
	}// End tbl_linkRow_Base class
}// End namespace
