/*
 * Concrete serializable row class that inherits every member from tbl_ReleaseNoteRow_Base
 * unchanged.
 */
using System;

namespace PelteMex.Data.CodeDB
{
	[Serializable]
	public class tbl_ReleaseNoteRow : tbl_ReleaseNoteRow_Base
	{
		public tbl_ReleaseNoteRow() : base()
		{
		}
	}
}
