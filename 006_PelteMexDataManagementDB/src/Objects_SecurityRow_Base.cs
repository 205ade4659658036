using System;
using System.Data.SqlClient;
using System.Text;

namespace PelteMex.Data.ManagementDB
{
	/// <summary>
	/// A base class that provides the basic data structure
	/// for the <see cref="Objects_SecurityRow"/> object as well
	/// as methods to track structure changes.
	/// </summary>
	[Serializable]
	public abstract class Objects_SecurityRow_Base
	{
		#region Constructors
		/// <summary>
		/// Creates a new <see cref="Objects_SecurityRow_Base"/> instance.
		/// </summary>
		public Objects_SecurityRow_Base ()
		{
		} //end-constructor
		#endregion

		#region Public Instance Properties
		private int _oid;
		/// <summary>
		/// Gets or sets the value for the 'Oid' field.
		/// </summary>
		/// <value>This property represents the value of the 'Oid' field.</value>
		/// <remarks>
		/// The 'Oid' field does not allow <c>nulls</c>.
		/// </remarks>
		public int Oid
		{
			get { return _oid; }
			set { _oid = value; }
		} //end-property

		private string _object_id;
		/// <summary>
		/// Gets or sets the value for the 'Object_id' field.
		/// </summary>
		/// <value>This property represents the value of the 'Object_id' field.</value>
		/// <remarks>
		/// The 'Object_id' field does not allow <c>nulls</c>.
		/// </remarks>
		public string Object_id
		{
			get { return _object_id; }
			set { _object_id = value; }
		} //end-property

		private int _oid_hash;
		/// <summary>
		/// The null flag starts true, so a new row reports Oid_hash as null until a value is
		/// assigned.
		/// </summary>
		private bool _oid_hashNull = true;
		/// <summary>
		/// Gets or sets the value for the 'Oid_hash' field.
		/// </summary>
		/// <value>This property represents the value of the 'Oid_hash' field.</value>
		/// <remarks>
		/// The 'Oid_hash' field allows <c>nulls</c>.  If the field contains
		/// a <c>null</c> value, using the getter for this property will
		/// throw an exception.  You can check for <c>nulls</c> using the
		/// <see cref="IsOid_hashNull"/>  property first or simply set 
		/// <see cref="IsOid_hashNull"/> to <c>true</c> to set the field to <c>null</c>.
		/// </remarks>
		/// <exception cref="InvalidOperationException">Thrown if this property is accessed when the field contains a <c>null</c> value.</exception>
		public int Oid_hash
		{
			get
			{
				// Reading the value while it is flagged null throws instead of returning the
				// stored default of 0.
				if (IsOid_hashNull)
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				return _oid_hash;
			}
			set
			{
				// Assigning any value clears the null flag. Setting IsOid_hashNull to true
				// afterwards marks it null again but keeps the stored number.
				_oid_hashNull = false;
				_oid_hash = value;
			}
		} //end-property

		/// <summary>
		/// Gets or sets a value indicating whether the value of <see cref="Oid_hash"/> is <c>null</c>.
		/// </summary>
		/// <value><c>true</c> if the field contains a <c>null</c> value; otherwise, <c>false</c>.</value>
		/// <remarks>
		/// The 'Oid_hash' field is allows <c>null</c>.  If the field contains
		/// a <c>null</c> value, using the getter for the <see cref="Oid_hash"/>
		///  property will throw an exception.  You can check for <c>nulls</c>
		/// using this property's getter or simply set this property
		/// to <c>true</c> to set the field to <c>null</c>.
		/// </remarks>
		public bool IsOid_hashNull
		{
			get { return _oid_hashNull; }
			set { _oid_hashNull = value; }
		} //end-property

		private string _class_id;
		/// <summary>
		/// Gets or sets the value for the 'Class_id' field.
		/// </summary>
		/// <value>This property represents the value of the 'Class_id' field.</value>
		/// <remarks>
		/// The 'Class_id' field does not allow <c>nulls</c>.
		/// </remarks>
		public string Class_id
		{
			get { return _class_id; }
			set { _class_id = value; }
		} //end-property

		private int _pid;
		/// <summary>
		/// Gets or sets the value for the 'Pid' field.
		/// </summary>
		/// <value>This property represents the value of the 'Pid' field.</value>
		/// <remarks>
		/// The 'Pid' field does not allow <c>nulls</c>.
		/// </remarks>
		public int Pid
		{
			get { return _pid; }
			set { _pid = value; }
		} //end-property

		private int _inherits;
		/// <summary>
		/// The null flag starts true, so a new row reports Inherits as null until a value is
		/// assigned.
		/// </summary>
		private bool _inheritsNull = true;
		/// <summary>
		/// Gets or sets the value for the 'Inherits' field.
		/// </summary>
		/// <value>This property represents the value of the 'Inherits' field.</value>
		/// <remarks>
		/// The 'Inherits' field allows <c>nulls</c>.  If the field contains
		/// a <c>null</c> value, using the getter for this property will
		/// throw an exception.  You can check for <c>nulls</c> using the
		/// <see cref="IsInheritsNull"/>  property first or simply set 
		/// <see cref="IsInheritsNull"/> to <c>true</c> to set the field to <c>null</c>.
		/// </remarks>
		/// <exception cref="InvalidOperationException">Thrown if this property is accessed when the field contains a <c>null</c> value.</exception>
		public int Inherits
		{
			get
			{
				// Reading the value while it is flagged null throws instead of returning the
				// stored default of 0.
				if (IsInheritsNull)
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				return _inherits;
			}
			set
			{
				// Assigning any value clears the null flag.
				_inheritsNull = false;
				_inherits = value;
			}
		} //end-property

		/// <summary>
		/// Gets or sets a value indicating whether the value of <see cref="Inherits"/> is <c>null</c>.
		/// </summary>
		/// <value><c>true</c> if the field contains a <c>null</c> value; otherwise, <c>false</c>.</value>
		/// <remarks>
		/// The 'Inherits' field is allows <c>null</c>.  If the field contains
		/// a <c>null</c> value, using the getter for the <see cref="Inherits"/>
		///  property will throw an exception.  You can check for <c>nulls</c>
		/// using this property's getter or simply set this property
		/// to <c>true</c> to set the field to <c>null</c>.
		/// </remarks>
		public bool IsInheritsNull
		{
			get { return _inheritsNull; }
			set { _inheritsNull = value; }
		} //end-property

		private int _transactionId;
		/// <summary>
		/// Gets or sets the value for the 'TransactionId' field.
		/// </summary>
		/// <value>This property represents the value of the 'TransactionId' field.</value>
		/// <remarks>
		/// The 'TransactionId' field does not allow <c>nulls</c>.
		/// </remarks>
		public int TransactionId
		{
			get { return _transactionId; }
			set { _transactionId = value; }
		} //end-property
		#endregion

		#region Public Instance Methods
		/// <summary>
		/// Returns a <see cref="String"/> representation 
		/// of the <see cref="Objects_SecurityRow"/>.
		/// </summary>
		/// <returns>A string that represents the <see cref="Objects_SecurityRow"/>.</returns>
		public override string ToString ()
		{
			StringBuilder sb = new StringBuilder(GetType().Name);
			sb.Append(':');
			sb.Append("  Oid=");
			sb.Append(Oid);
			sb.Append("  Object_id=");
			sb.Append(Object_id);
			sb.Append("  Oid_hash=");
			// The null flag is checked first so ToString never calls a getter that would throw.
			sb.Append(IsOid_hashNull ? "<NULL>" : String.Empty + Oid_hash);
			sb.Append("  Class_id=");
			sb.Append(Class_id);
			sb.Append("  Pid=");
			sb.Append(Pid);
			sb.Append("  Inherits=");
			// The null flag is checked first so ToString never calls a getter that would throw.
			sb.Append(IsInheritsNull ? "<NULL>" : String.Empty + Inherits);
			sb.Append("  TransactionId=");
			sb.Append(TransactionId);
			return sb.ToString();
		} //end-method
		#endregion

	} //end-class
} //end-namespace
