using System;

namespace PelteMex.Data.IntegrationDB {
	/// <summary>
	/// SQL Information:
	/// SQL Name   : tbl_database
	/// SQL Version: Microsoft SQL Server 2000 - 8.00.2039 (Intel X86)	Jun 15 2005 15:51:05 	Copyright (c) 1988-2003 Microsoft Corporation	Enterprise Edition on Windows NT 5.0 (Build 2195: Service Pack 4)
	/// 
	/// Columns:
	/// Name                    SQL Type                                 CLR Type         Identity
	/// ----------------------- ---------------------------------------- ---------------- --------
	/// fk_registry_entry_id    int                                      System.Int32     false   
	/// name                    char(20)                                 System.String    false   
	/// dbname                  char(20)                                 System.String    false   
	/// servername              char(20)                                 System.String    false   
	/// connection              char(150)                                System.String    false   
	/// excludebackup           bit                                      System.Boolean   false   
	/// </summary>
	[System.Serializable]
	public abstract class tbl_databaseRow_Base {
		private int _fk_registry_entry_id;
		private string _name;
		private string _dbname;
		private string _servername;
		private string _connection;
		private bool _excludebackup;

		public tbl_databaseRow_Base()
		{
		}

		/// <summary>
		/// Holds a key of a registry entry; it is not an identity column, so the caller supplies
		/// it.
		/// </summary>
		public int Fk_registry_entry_id {
			get {return _fk_registry_entry_id;}
			set {_fk_registry_entry_id = value;}
		}

		public string Name {
			get {return _name;}
			set {_name = value;}
		}

		public string Dbname {
			get {return _dbname;}
			set {_dbname = value;}
		}

		public string Servername {
			get {return _servername;}
			set {_servername = value;}
		}

		public string Connection {
			get {return _connection;}
			set {_connection = value;}
		}

		/// <summary>
		/// A bit column maps to a plain bool with no null flag, so a missing value reads as false.
		/// </summary>
		public bool Excludebackup {
			get {return _excludebackup;}
			set {_excludebackup = value;}
		}
		
		/// <summary>
		/// Joins every property into one line for diagnostics; null strings print as empty.
		/// </summary>
		public override string ToString ()
		{
			return GetType().Name + ":"
				+"  Fk_registry_entry_id="+Fk_registry_entry_id
				+"  Name="+Name
				+"  Dbname="+Dbname
				+"  Servername="+Servername
				+"  Connection="+Connection
				+"  Excludebackup="+Excludebackup
				;
		}
	}
}
