/*
 * Holds one tbl_tmp_get_nodes row in plain fields. Only Spid tracks null: its flag starts true,
 * the getter throws until the setter clears it, and ToString checks the flag so it can print
 * "<NULL>" instead of throwing.
 */
namespace PelteMex.Data.IntegrationDB {
	using System;
	using System.Text;

	[Serializable]
	public abstract class tbl_tmp_get_nodesRow_Base
	{

		private Guid _id;
		private string _path;
		private int _level;
		private short _spid;
		/// <summary>
		/// Starts true, so Spid is null on a new row until it is assigned.
		/// </summary>
		private bool _spidNull = true;


		// constructor
		public tbl_tmp_get_nodesRow_Base()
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

		// Spid property
		public short Spid
		{ 
			get
			{ 
				if (IsSpidNull) 
				{
					throw new System.InvalidOperationException("Cannot get value because it is DBNull.");
				}
				return _spid;
			}

			set
			{ 
				_spidNull = false;
				_spid = value;
			}
		}

		// method: IsNull
		public bool IsSpidNull
		{ 
			get
			{ 
				return _spidNull;
			}

			// Setting false without assigning Spid exposes the stored value, which is 0 on a fresh
			// row.
			set
			{ 
				_spidNull = value;
			}
		}

		// method: ToString()
		// Returns a string representation of the data in this row
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder(this.GetType().Name);
			sb.Append(":");
			sb.Append("  Id=" + Id);
			sb.Append("  Path=" + Path);
			sb.Append("  Level=" + Level);
			// The flag check comes first, so a null Spid prints as "<NULL>".
			sb.Append("  Spid=" + (IsSpidNull ? "<NULL>" : Spid.ToString()) + "");
			return sb.ToString();
		}

	}
}
