/*
 * Concrete, serializable row type; all its members are inherited from tbl_FileTypeRow_Base.
 */
using System;

namespace PelteMex.Data.CodeDB
{
	[Serializable]
	public class tbl_FileTypeRow : tbl_FileTypeRow_Base
	{
	}
}
