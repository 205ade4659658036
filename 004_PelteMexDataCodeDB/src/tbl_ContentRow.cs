using System;

namespace PelteMex.Data.CodeDB
{
	/// <summary>Represents a record of the 'dbo.tbl_Content' table.</summary>
	[Serializable]
	public class tbl_ContentRow : tbl_ContentRow_Base
	{
		/// <summary>Initializes a new instance of the <see cref="tbl_ContentRow"/> class.</summary>
		public tbl_ContentRow()
		{
		}
	}
}
