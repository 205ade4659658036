/*
 * Concrete serializable row class that inherits every member from tbl_tmpLobParameterRow_Base
 * unchanged.
 */
using System;

namespace PelteMex.Data.CodeDB
{
	[Serializable]
	public class tbl_tmpLobParameterRow : tbl_tmpLobParameterRow_Base
	{
		public tbl_tmpLobParameterRow() : base()
		{
		}
	}
}
