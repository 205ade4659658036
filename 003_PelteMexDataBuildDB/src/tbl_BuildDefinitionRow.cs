using System;
using System.Data.SqlClient;

using PelteMex.Data.BuildDB;

namespace PelteMex.Data.BuildDB
{
	/// <summary>
	/// A sample class.  You may delete this file to get rid
	/// of this class.
	/// 
	/// This file is here to make sure that your classes will not
	/// be erased when you regenerate your data layer.
	/// </summary>
	[Serializable]
	public class tbl_BuildDefinitionRow : tbl_BuildDefinitionRow_Base
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public tbl_BuildDefinitionRow()
		{
		}
	}
}
