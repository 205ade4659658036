namespace PelteMex.Data.IntegrationDB {
	using System;
	using System.Text;

	/// <summary>
	/// Plain data holder for one tbl_project_properties row: a project id with a name and value
	/// pair.
	/// </summary>
	[Serializable]
	public abstract class tbl_project_propertiesRow_Base
	{

		private Guid _project_id;
		private string _name;
		private string _value;


		// constructor
		public tbl_project_propertiesRow_Base()
		{
		}


		// Project_id property
		public Guid Project_id
		{
			get
			{ 
				return _project_id;
			}

			set
			{ 
				_project_id = value;
			}
		}

		// Name property
		public string Name
		{
			get
			{ 
				return _name;
			}

			set
			{ 
				_name = value;
			}
		}

		// Value property
		public string Value
		{
			get
			{ 
				return _value;
			}

			set
			{ 
				_value = value;
			}
		}

		// method: ToString()
		// Returns a string representation of the data in this row
		public override string ToString()
		{
			// Builds a line of the form "TypeName:  Project_id=...  Name=...  Value=...".
			StringBuilder sb = new StringBuilder(this.GetType().Name);
			sb.Append(":");
			sb.Append("  Project_id=" + Project_id);
			sb.Append("  Name=" + Name);
			sb.Append("  Value=" + Value);
			return sb.ToString();
		}

	}
}
