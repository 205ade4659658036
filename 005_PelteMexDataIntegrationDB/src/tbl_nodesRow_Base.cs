/*
 * Holds one row of the tbl_nodes table as plain fields behind properties, with no database access
 * of its own. Three columns, Parent_id, Sequence_id and Last_update, pair their value with a null
 * flag: the flag starts set, the getter throws while it is set, and the setter clears it. ToString
 * checks each flag before it touches those getters, so a row with null columns can still be
 * printed.
 */
namespace PelteMex.Data.IntegrationDB {
	using System;
	using System.Text;

	[Serializable]
	public abstract class tbl_nodesRow_Base
	{

		private Guid _id;
		private string _name;
		private Guid _parent_id;
		private Guid _project_id;
		private string _structure_type;
		private int _order_number;
		private int _sequence_id;
		private DateTime _last_update;
		private int _level;
		private string _path;
		/// <summary>
		/// True means the column is null. It stays true until Parent_id is assigned or
		/// IsParent_idNull is set to false.
		/// </summary>
		private bool _parent_idNull = true;
		private bool _sequence_idNull = true;
		private bool _last_updateNull = true;


		// constructor
		public tbl_nodesRow_Base()
		{
		}


		// Id property
		public Guid Id
		{
			get
			{ 
				return _id;
			}

			set
			{ 
				_id = value;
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

		// Parent_id property
		public Guid Parent_id
		{ 
			get
			{ 
				// Reading before any assignment throws, because the flag field starts as true.
				if (IsParent_idNull) 
				{
					throw new System.InvalidOperationException("Cannot get value because it is DBNull.");
				}
				return _parent_id;
			}

			set
			{ 
				// Clearing the flag here is what makes the value readable. Assigning Guid.Empty
				// still counts as non-null.
				_parent_idNull = false;
				_parent_id = value;
			}
		}

		// method: IsNull
		public bool IsParent_idNull
		{ 
			get
			{ 
				return _parent_idNull;
			}

			// Setting false without assigning Parent_id exposes whatever was last stored, which is
			// Guid.Empty on a fresh row. Setting true hides the value but keeps it.
			set
			{ 
				_parent_idNull = value;
			}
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

		// Structure_type property
		public string Structure_type
		{
			get
			{ 
				return _structure_type;
			}

			set
			{ 
				_structure_type = value;
			}
		}

		// Order_number property
		public int Order_number
		{
			get
			{ 
				return _order_number;
			}

			set
			{ 
				_order_number = value;
			}
		}

		// Sequence_id property
		public int Sequence_id
		{ 
			get
			{ 
				if (IsSequence_idNull) 
				{
					throw new System.InvalidOperationException("Cannot get value because it is DBNull.");
				}
				return _sequence_id;
			}

			set
			{ 
				_sequence_idNull = false;
				_sequence_id = value;
			}
		}

		// method: IsNull
		public bool IsSequence_idNull
		{ 
			get
			{ 
				return _sequence_idNull;
			}

			set
			{ 
				_sequence_idNull = value;
			}
		}

		// Last_update property
		public DateTime Last_update
		{ 
			get
			{ 
				if (IsLast_updateNull) 
				{
					throw new System.InvalidOperationException("Cannot get value because it is DBNull.");
				}
				return _last_update;
			}

			set
			{ 
				_last_updateNull = false;
				_last_update = value;
			}
		}

		// method: IsNull
		public bool IsLast_updateNull
		{ 
			get
			{ 
				return _last_updateNull;
			}

			set
			{ 
				_last_updateNull = value;
			}
		}

		// Level property
		public int Level
		{
			get
			{ 
				return _level;
			}

			set
			{ 
				_level = value;
			}
		}

		// Path property
		public string Path
		{
			get
			{ 
				return _path;
			}

			set
			{ 
				_path = value;
			}
		}

		// method: ToString()
		// Returns a string representation of the data in this row
		public override string ToString()
		{
			// Starts with the runtime type name, so a tbl_nodesRow instance prints as
			// "tbl_nodesRow:" followed by each column.
			StringBuilder sb = new StringBuilder(this.GetType().Name);
			sb.Append(":");
			sb.Append("  Id=" + Id);
			// A null Name prints as "  Name=" with nothing after it, since string concatenation
			// treats null as empty.
			sb.Append("  Name=" + Name);
			sb.Append("  Parent_id=" + (IsParent_idNull ? "<NULL>" : Parent_id.ToString()) + "");
			sb.Append("  Project_id=" + Project_id);
			sb.Append("  Structure_type=" + Structure_type);
			sb.Append("  Order_number=" + Order_number);
			sb.Append("  Sequence_id=" + (IsSequence_idNull ? "<NULL>" : Sequence_id.ToString()) + "");
			// The null check avoids the throwing getter. A date that is set is formatted with the
			// current culture.
			sb.Append("  Last_update=" + (IsLast_updateNull ? "<NULL>" : Last_update.ToString()) + "");
			sb.Append("  Level=" + Level);
			sb.Append("  Path=" + Path);
			return sb.ToString();
		}

	}
}
