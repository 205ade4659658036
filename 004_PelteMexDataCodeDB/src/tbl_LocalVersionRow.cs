/*
 * Concrete serializable row class that inherits every member from tbl_LocalVersionRow_Base
 * unchanged.
 */
using System;

namespace PelteMex.Data.CodeDB
{
	[Serializable]
	public class tbl_LocalVersionRow : tbl_LocalVersionRow_Base
	{
		public tbl_LocalVersionRow() : base()
		{
		}
	}
}
