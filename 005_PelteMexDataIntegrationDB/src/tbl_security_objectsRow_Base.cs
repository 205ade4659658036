/*
 * Holds one record's column values in plain fields, and tracks the two nullable integer columns
 * with separate flags so that a database null can be told apart from zero. Assigning a value
 * clears its flag, reading a flagged value throws, and ToString checks the flags before reading.
 */
using System;
using System.Text;
using System.Data.Common;

namespace PelteMex.Data.IntegrationDB
{
	/// <summary>
	/// Base class for the tbl_security_objectsRow business object.
	/// </summary>
	[Serializable()]
	public abstract class tbl_security_objectsRow_Base
	{
		private int _oid;
		private string _object_id;
		private int _oid_hash;
		private string _class_id;
		private int _pid;
		private int _inherits;
		/// <summary>
		/// Both flags start true, so a new object reports Oid_hash and Inherits as null until a
		/// value is assigned.
		/// </summary>
		private bool _oid_hashNull = true;
		private bool _inheritsNull = true;

		#region Constructors

		public tbl_security_objectsRow_Base()
		{
		}

		#endregion

		#region Public Properties

		public int Oid
		{
			get { return _oid; }
			set { _oid = value; }
		}

		public string Object_id
		{
			get { return _object_id; }
			set { _object_id = value; }
		}

		public int Oid_hash
		{
			get
			{
				if (this.IsOid_hashNull)
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				return _oid_hash;
			}
			set
			{
				_oid_hashNull = false;
				_oid_hash = value;
			}
		}

		public bool IsOid_hashNull
		{
			get { return _oid_hashNull; }
			// Setting this back to true marks the column null again without clearing the stored
			// number.
			set { _oid_hashNull = value; }
		}

		public string Class_id
		{
			get { return _class_id; }
			set { _class_id = value; }
		}

		public int Pid
		{
			get { return _pid; }
			set { _pid = value; }
		}

		public int Inherits
		{
			get
			{
				if (this.IsInheritsNull)
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				return _inherits;
			}
			set
			{
				_inheritsNull = false;
				_inherits = value;
			}
		}

		public bool IsInheritsNull
		{
			get { return _inheritsNull; }
			set { _inheritsNull = value; }
		}

		#endregion

		public override string ToString()
		{
			// Uses the runtime type name, so an instance of a derived class prints its own class
			// name first.
			StringBuilder stringBuilder = new StringBuilder(this.GetType().Name);
			stringBuilder.Append(':');
			stringBuilder.Append("  Oid=").Append(Oid);
			stringBuilder.Append("  Object_id=").Append(Object_id);
			// Checking the flag before reading avoids the getter's exception, so a null Oid_hash
			// prints as <NULL>.
			stringBuilder.Append("  Oid_hash=").Append(IsOid_hashNull ? (object) "<NULL>" : Oid_hash);
			stringBuilder.Append("  Class_id=").Append(Class_id);
			stringBuilder.Append("  Pid=").Append(Pid);
			stringBuilder.Append("  Inherits=").Append(IsInheritsNull ? (object) "<NULL>" : Inherits);
			return stringBuilder.ToString();
		}
	}
}
