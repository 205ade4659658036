using System;

namespace PelteMex.Data.IntegrationDB {
	/// <summary>
	/// SQL Information:
	/// SQL Name   : tbl_tmp_security_identities
	/// SQL Version: Microsoft SQL Server 2000 - 8.00.2039 (Intel X86)	Jun 15 2005 15:51:05 	Copyright (c) 1988-2003 Microsoft Corporation	Enterprise Edition on Windows NT 5.0 (Build 2195: Service Pack 4)
	/// 
	/// Columns:
	/// Name                 SQL Type                                 CLR Type         Identity
	/// -------------------- ---------------------------------------- ---------------- --------
	/// spId                 int                                      System.Int32     true    
	/// sid                  varchar(260)                             System.String    false   
	/// type                 tinyint                                  System.Byte      false   
	/// display_name         varchar(256)                             System.String    false   
	/// description          varchar(256)                             System.String    false   
	/// domain               varchar(256)                             System.String    false   
	/// account_name         varchar(256)                             System.String    false   
	/// distinguished_name   varchar(1024)                            System.String    false   
	/// mail_address         varchar(256)                             System.String    false   
	/// special_type         tinyint                                  System.Byte      false   
	/// </summary>
	[System.Serializable]
	public abstract class tbl_tmp_security_identitiesRow_Base {
		private int _spId;
		private string _sid;
		private byte _type;
		private string _display_name;
		private string _description;
		private string _domain;
		private string _account_name;
		private string _distinguished_name;
		private string _mail_address;
		private byte _special_type;
		/// <summary>
		/// Type and Special_type start as null, so reading them before a value is set throws.
		/// </summary>
		private bool _typeNull = true;
		private bool _special_typeNull = true;

		public tbl_tmp_security_identitiesRow_Base()
		{
		}

		public int SpId {
			get {return _spId;}
			set {_spId = value;}
		}

		public string Sid {
			get {return _sid;}
			set {_sid = value;}
		}

		public byte Type {
			get {
				if (IsTypeNull) {
					throw new System.InvalidOperationException("Cannot get value because it is DBNull.");
				}
				return _type;
			}
			// Setting a value clears the null flag; to store null again, set IsTypeNull to true.
			set {
				_typeNull = false;
				_type = value;
			}
		}

		public bool IsTypeNull {
			get {return _typeNull;}
			set {_typeNull = value;}
		}

		public string Display_name {
			get {return _display_name;}
			set {_display_name = value;}
		}

		public string Description {
			get {return _description;}
			set {_description = value;}
		}

		public string Domain {
			get {return _domain;}
			set {_domain = value;}
		}

		public string Account_name {
			get {return _account_name;}
			set {_account_name = value;}
		}

		public string Distinguished_name {
			get {return _distinguished_name;}
			set {_distinguished_name = value;}
		}

		public string Mail_address {
			get {return _mail_address;}
			set {_mail_address = value;}
		}

		public byte Special_type {
			get {
				if (IsSpecial_typeNull) {
					throw new System.InvalidOperationException("Cannot get value because it is DBNull.");
				}
				return _special_type;
			}
			set {
				_special_typeNull = false;
				_special_type = value;
			}
		}

		public bool IsSpecial_typeNull {
			get {return _special_typeNull;}
			set {_special_typeNull = value;}
		}
		
		public override string ToString ()
		{
			// Nullable fields print as <NULL> instead of calling the getters, which would throw.
			return GetType().Name + ":"
				+"  SpId="+SpId
				+"  Sid="+Sid
				+"  Type="+(IsTypeNull ? "<NULL>" : (object) Type)
				+"  Display_name="+Display_name
				+"  Description="+Description
				+"  Domain="+Domain
				+"  Account_name="+Account_name
				+"  Distinguished_name="+Distinguished_name
				+"  Mail_address="+Mail_address
				+"  Special_type="+(IsSpecial_typeNull ? "<NULL>" : (object) Special_type)
				;
		}
	}
}
