/*
 * Holds one row of the tbl_nodes_tombstone table as plain fields behind properties. Only
 * Sequence_id tracks null: its flag starts true, the getter throws until a value is set, and
 * ToString checks the flag first so it prints "<NULL>" instead of throwing. The other columns have
 * no null tracking, so unset Guids read as Guid.Empty and Deleted_time reads as DateTime.MinValue.
 */
namespace PelteMex.Data.IntegrationDB {
	using System;
	using System.Text;

	[Serializable]
	public abstract class tbl_nodes_tombstoneRow_Base
	{

		private Guid _node_id;
		private Guid _project_id;
		private Guid _reclassify_id;
		private string _deleted_user;
		private DateTime _deleted_time;
		private int _sequence_id;
		/// <summary>
		/// Starts true, so a fresh row reports Sequence_id as null until the setter runs or
		/// IsSequence_idNull is set to false.
		/// </summary>
		private bool _sequence_idNull = true;


		// constructor
		public tbl_nodes_tombstoneRow_Base()
		{
		}


		// Node_id property
		public Guid Node_id
		{
			get
			{ 
				return _node_id;
			}

			set
			{ 
				_node_id = value;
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

		// Reclassify_id property
		public Guid Reclassify_id
		{
			get
			{ 
				return _reclassify_id;
			}

			set
			{ 
				_reclassify_id = value;
			}
		}

		// Deleted_user property
		public string Deleted_user
		{
			get
			{ 
				return _deleted_user;
			}

			set
			{ 
				_deleted_user = value;
			}
		}

		// Deleted_time property
		public DateTime Deleted_time
		{
			get
			{ 
				return _deleted_time;
			}

			set
			{ 
				_deleted_time = value;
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
				// The flag is cleared before the value is stored, so any int, including 0, counts
				// as present.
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

		// method: ToString()
		// Returns a string representation of the data in this row
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder(this.GetType().Name);
			sb.Append(":");
			sb.Append("  Node_id=" + Node_id);
			sb.Append("  Project_id=" + Project_id);
			sb.Append("  Reclassify_id=" + Reclassify_id);
			sb.Append("  Deleted_user=" + Deleted_user);
			sb.Append("  Deleted_time=" + Deleted_time);
			// Prints "<NULL>" for a null Sequence_id; without the check the getter would throw.
			sb.Append("  Sequence_id=" + (IsSequence_idNull ? "<NULL>" : Sequence_id.ToString()) + "");
			return sb.ToString();
		}

	}
}
