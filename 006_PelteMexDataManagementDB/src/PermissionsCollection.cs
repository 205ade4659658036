/*
 * Subclasses PermissionsCollection_Base with no added members, only an internal constructor
 * passing the TFSDB through.
 */
using Microsoft.VisualBasic;
using System.Data.SqlTypes;

namespace PelteMex.Data.ManagementDB
{
	public class PermissionsCollection : PermissionsCollection_Base
	{
		internal PermissionsCollection(TFSDB db) : base(db)
		{
		}
	}
}
