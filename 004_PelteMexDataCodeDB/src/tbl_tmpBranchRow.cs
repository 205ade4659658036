/*
 * Concrete serializable row class that inherits every member from tbl_tmpBranchRow_Base unchanged.
 */
using System;

namespace PelteMex.Data.CodeDB
{
	[Serializable]
	public class tbl_tmpBranchRow : tbl_tmpBranchRow_Base
	{
		public tbl_tmpBranchRow() : base()
		{
		}
	}
}
