using System;
using System.Data.SqlClient;

namespace PelteMex.Data.ManagementDB
{
	/// <summary>
	/// Class for <see cref="PermissionsRow"/> objects.
	/// </summary>	
	[Serializable]
	public class PermissionsRow : PermissionsRow_Base
	{
		/// <summary>
		/// Serializable row type; all members come from PermissionsRow_Base.
		/// </summary>
		public PermissionsRow() {}
	}
}
