/*
 * Holds one row's four values, two ints (DefinitionId, ChangesetId) and two strings
 * (ChangesetVersion, ChangesetOwner), each behind a get/set property that stores whatever it is
 * given with no checks, in an abstract class marked serializable.
 */
using System;

namespace PelteMex.Data.BuildDB
{
[
Serializable
]
public abstract class tbl_PendingChangesetRow_Base
{
	private int _DefinitionId;
	private int _ChangesetId;
	private string _ChangesetVersion;
	private string _ChangesetOwner;
	public tbl_PendingChangesetRow_Base()
	{
	}
	public int DefinitionId
	{
		get	{ return _DefinitionId; }
		set	{ _DefinitionId = value; }
	}
	public int ChangesetId
	{
		get	{ return _ChangesetId; }
		set	{ _ChangesetId = value; }
	}
	public string ChangesetVersion
	{
		get	{ return _ChangesetVersion; }
		set	{ _ChangesetVersion = value; }
	}
	public string ChangesetOwner
	{
		get	{ return _ChangesetOwner; }
		set	{ _ChangesetOwner = value; }
	}
}
} // namespace PelteMex.Data.BuildDB
