/*
 * Concrete serializable row class that inherits every member from tbl_RevertToRow_Base unchanged.
 */
using System;

namespace PelteMex.Data.CodeDB
{
	[Serializable]
	public class tbl_RevertToRow : tbl_RevertToRow_Base
	{
		public tbl_RevertToRow() : base()
		{
		}
	}
}
