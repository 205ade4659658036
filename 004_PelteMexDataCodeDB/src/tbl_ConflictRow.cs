using System;

namespace PelteMex.Data.CodeDB
{
	/// <summary>Represents a record of the 'dbo.tbl_Conflict' table.</summary>
	[Serializable]
	public class tbl_ConflictRow : tbl_ConflictRow_Base
	{
		/// <summary>Initializes a new instance of the <see cref="tbl_ConflictRow"/> class.</summary>
		public tbl_ConflictRow()
		{
		}
	}
}
