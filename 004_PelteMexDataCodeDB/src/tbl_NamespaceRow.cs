/*
 * Concrete serializable row class deriving from tbl_NamespaceRow_Base; it adds only a
 * parameterless constructor.
 */
using System;

namespace PelteMex.Data.CodeDB
{
	[Serializable]
	public class tbl_NamespaceRow : tbl_NamespaceRow_Base
	{
		public tbl_NamespaceRow() : base()
		{
		}
	}
}
