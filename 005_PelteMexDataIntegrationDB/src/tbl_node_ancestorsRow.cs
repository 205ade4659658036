using System;

namespace PelteMex.Data.IntegrationDB
{
	/// <summary>
	/// This is a class that represents a row in the 'dbo.tbl_node_ancestors' table.
	/// </summary>
	[Serializable]
	public class tbl_node_ancestorsRow : tbl_node_ancestorsRow_Base
	{
		#region constructors
		/// <summary>
		/// Empty constructor; both Guids start as Guid.Empty and Level as 0.
		/// </summary>
		public tbl_node_ancestorsRow()
		{
		}
		#endregion
	}
}
