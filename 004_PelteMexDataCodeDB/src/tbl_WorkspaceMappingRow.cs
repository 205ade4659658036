/*
 * Concrete serializable row class that inherits every member from tbl_WorkspaceMappingRow_Base
 * unchanged.
 */
using System;

namespace PelteMex.Data.CodeDB
{
	[Serializable]
	public class tbl_WorkspaceMappingRow : tbl_WorkspaceMappingRow_Base
	{
		public tbl_WorkspaceMappingRow() : base()
		{
		}
	}
}
