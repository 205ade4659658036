using System;
using System.Data.SqlTypes;

namespace PelteMex.Data.IntegrationDB
{
	///<summary>
	///The subclass representation of a row in the database table <c>tbl_server_status</c>.
	///</summary>
	[Serializable]
	public class tbl_server_statusRow : tbl_server_statusRow_Base
	{
		#region Constructors
		///<summary>
		///Intializes a new instance of the <see cref="tbl_server_statusRow"/> class.
		///</summary>
		public tbl_server_statusRow() : base()
		{
		}
		#endregion
	}
}
