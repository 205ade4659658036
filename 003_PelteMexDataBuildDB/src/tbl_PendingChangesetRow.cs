/*
 * Concrete serializable tbl_PendingChangeset row, adding nothing to its base.
 */
using System;
using System.Data.SqlTypes;


namespace PelteMex.Data.BuildDB
{
	[Serializable]
	public class tbl_PendingChangesetRow : tbl_PendingChangesetRow_Base
	{
	}
}
