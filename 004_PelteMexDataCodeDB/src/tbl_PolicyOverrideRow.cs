/*
 * Concrete serializable row class that inherits every member from tbl_PolicyOverrideRow_Base
 * unchanged.
 */
using System;

namespace PelteMex.Data.CodeDB
{
	[Serializable]
	public class tbl_PolicyOverrideRow : tbl_PolicyOverrideRow_Base
	{
		public tbl_PolicyOverrideRow() : base()
		{
		}
	}
}
