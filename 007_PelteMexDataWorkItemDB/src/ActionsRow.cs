using System;

namespace PelteMex.Data.WorkItemDB
{
	#region ActionsRow Class

	/// <summary>
	/// Represents a record of the Actions table.
	/// </summary>
	[Serializable]
	public class ActionsRow : ActionsRow_Base 
	{
		#region Constructors

		/// <summary>
		/// Empty subclass; all members come from ActionsRow_Base.
		/// </summary>
		public ActionsRow() {}

		#endregion

	}

	#endregion

}
