/*
 * Concrete serializable row class that inherits every member from tbl_PolicyFailureRow_Base
 * unchanged.
 */
using System;

namespace PelteMex.Data.CodeDB
{
	[Serializable]
	public class tbl_PolicyFailureRow : tbl_PolicyFailureRow_Base
	{
		public tbl_PolicyFailureRow() : base()
		{
		}
	}
}
