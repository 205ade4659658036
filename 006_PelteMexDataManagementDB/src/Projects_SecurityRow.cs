using System;
using System.Data.SqlClient;

namespace PelteMex.Data.ManagementDB
{
	/// <summary>
	/// Class for <see cref="Projects_SecurityRow"/> objects.
	/// </summary>	
	[Serializable]
	public class Projects_SecurityRow : Projects_SecurityRow_Base
	{
		/// <summary>
		/// Serializable row type; all members come from Projects_SecurityRow_Base.
		/// </summary>
		public Projects_SecurityRow() {}
	}
}
