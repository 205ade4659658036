using System;
using System.Data.SqlClient;

namespace PelteMex.Data.ManagementDB
{
	/// <summary>
	/// Class for <see cref="Objects_SecurityRow"/> objects.
	/// </summary>	
	[Serializable]
	public class Objects_SecurityRow : Objects_SecurityRow_Base
	{
		/// <summary>
		/// Serializable row type; all members come from Objects_SecurityRow_Base.
		/// </summary>
		public Objects_SecurityRow() {}
	}
}
