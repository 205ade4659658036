/*
 * Concrete serializable row class that inherits every member from tbl_PendingDeltaRow_Base
 * unchanged.
 */
using System;

namespace PelteMex.Data.CodeDB
{
	[Serializable]
	public class tbl_PendingDeltaRow : tbl_PendingDeltaRow_Base
	{
		public tbl_PendingDeltaRow() : base()
		{
		}
	}
}
