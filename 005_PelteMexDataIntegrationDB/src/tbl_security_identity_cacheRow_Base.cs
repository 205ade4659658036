/*
 * Holds one tbl_security_identity_cache row in plain properties, with three nullable value columns
 * (Last_update, Hash_distinguished_name, Hash_domain) each paired with a bool flag. A flag starts
 * true, the value setter clears it, and the value getter throws while it is set, so reading a
 * column that was never assigned or was marked null fails instead of returning a default. ToString
 * checks the flags first so that it can print any row without throwing.
 */
using System;
using System.Text;

namespace PelteMex.Data.IntegrationDB
{
	/// <summary>
	/// This is a simple Data Transfer Object that holds a single row of the tbl_security_identity_cache table.
	/// </summary>
	[Serializable()]
	public abstract class tbl_security_identity_cacheRow_Base
	{
		private String _sid;
		private Byte _type;
		private String _display_name;
		private String _description;
		private String _domain;
		private String _account_name;
		private String _distinguished_name;
		private String _mail_address;
		private Byte _special_type;
		private DateTime _last_update;
		/// <summary>
		/// True by default, so a new row reports Last_update as null until it is assigned.
		/// </summary>
		private bool _last_updateNull = true;
		private Int32 _hash_distinguished_name;
		private bool _hash_distinguished_nameNull = true;
		private Int32 _hash_domain;
		private bool _hash_domainNull = true;
		private Int32 _sequence_id;
		private bool _deleted;

		public tbl_security_identity_cacheRow_Base()
		{
		}

		public String Sid
		{
			get { return _sid; }
			set { _sid = value; }
		}

		public Byte Type
		{
			get { return _type; }
			set { _type = value; }
		}

		public String Display_name
		{
			get { return _display_name; }
			set { _display_name = value; }
		}

		public String Description
		{
			get { return _description; }
			set { _description = value; }
		}

		public String Domain
		{
			get { return _domain; }
			set { _domain = value; }
		}

		public String Account_name
		{
			get { return _account_name; }
			set { _account_name = value; }
		}

		public String Distinguished_name
		{
			get { return _distinguished_name; }
			set { _distinguished_name = value; }
		}

		public String Mail_address
		{
			get { return _mail_address; }
			set { _mail_address = value; }
		}

		public Byte Special_type
		{
			get { return _special_type; }
			set { _special_type = value; }
		}

		public DateTime Last_update
		{
			get 
			{
				// On a new row this throws; once Last_update has been set it returns the assigned
				// value.
				if(this.IsLast_updateNull)
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				return _last_update; 
			}
			set 
			{ 
				// The flag is cleared on any assignment, so even default(DateTime) counts as
				// non-null.
				_last_updateNull = false;
				_last_update = value; 
			}
		}

		public bool IsLast_updateNull
		{
			get { return _last_updateNull; }
			// Setting true marks the column null again without clearing the stored value, so
			// setting it back to false exposes that old value, or default(DateTime) if none was
			// ever set.
			set { _last_updateNull = value; }
		}
		/// <summary>
		/// Same flag pattern as Last_update: setting 42 clears IsHash_distinguished_nameNull and
		/// the getter returns 42; setting the flag to true makes the getter throw again while 42
		/// stays stored.
		/// </summary>
		public Int32 Hash_distinguished_name
		{
			get 
			{
				if(this.IsHash_distinguished_nameNull)
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				return _hash_distinguished_name; 
			}
			set 
			{ 
				_hash_distinguished_nameNull = false;
				_hash_distinguished_name = value; 
			}
		}

		public bool IsHash_distinguished_nameNull
		{
			get { return _hash_distinguished_nameNull; }
			set { _hash_distinguished_nameNull = value; }
		}
		public Int32 Hash_domain
		{
			get 
			{
				if(this.IsHash_domainNull)
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				return _hash_domain; 
			}
			set 
			{ 
				_hash_domainNull = false;
				_hash_domain = value; 
			}
		}

		public bool IsHash_domainNull
		{
			get { return _hash_domainNull; }
			set { _hash_domainNull = value; }
		}

		public Int32 Sequence_id
		{
			get { return _sequence_id; }
			set { _sequence_id = value; }
		}

		public Boolean Deleted
		{
			get { return _deleted; }
			set { _deleted = value; }
		}

		public override string ToString()
		{
			StringBuilder buffer = new StringBuilder(this.GetType().Name);
			buffer.Append(':');
			buffer.Append("  Sid=");
			buffer.Append(Sid);
			buffer.Append("  Type=");
			buffer.Append(Type);
			buffer.Append("  Display_name=");
			buffer.Append(Display_name);
			buffer.Append("  Description=");
			buffer.Append(Description);
			buffer.Append("  Domain=");
			buffer.Append(Domain);
			buffer.Append("  Account_name=");
			buffer.Append(Account_name);
			buffer.Append("  Distinguished_name=");
			buffer.Append(Distinguished_name);
			buffer.Append("  Mail_address=");
			buffer.Append(Mail_address);
			buffer.Append("  Special_type=");
			buffer.Append(Special_type);
			buffer.Append("  Last_update=");
			// The flags are checked first because the getters would throw for null columns; those
			// columns print as <NULL>.
			buffer.Append(this.IsLast_updateNull ? "<NULL>" : this.Last_update.ToString());
			buffer.Append("  Hash_distinguished_name=");
			buffer.Append(this.IsHash_distinguished_nameNull ? "<NULL>" : this.Hash_distinguished_name.ToString());
			buffer.Append("  Hash_domain=");
			buffer.Append(this.IsHash_domainNull ? "<NULL>" : this.Hash_domain.ToString());
			buffer.Append("  Sequence_id=");
			buffer.Append(Sequence_id);
			buffer.Append("  Deleted=");
			buffer.Append(Deleted);
			return buffer.ToString();
		}
	}
}
