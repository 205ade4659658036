/*
 * Concrete serializable row class that inherits every member from tbl_tmpMergeRow_Base unchanged.
 */
using System;

namespace PelteMex.Data.CodeDB
{
	[Serializable]
	public class tbl_tmpMergeRow : tbl_tmpMergeRow_Base
	{
		public tbl_tmpMergeRow() : base()
		{
		}
	}
}
