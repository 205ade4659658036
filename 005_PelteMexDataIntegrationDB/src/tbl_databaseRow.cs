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
	public class tbl_databaseRow : tbl_databaseRow_Base {
		/// <summary>
		/// This concrete row type adds nothing to its base; any extra members for tbl_database rows
		/// belong here.
		/// </summary>
		public tbl_databaseRow()
		{
		}
	}
}
