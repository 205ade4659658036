using System;

namespace PelteMex.Data.BuildDB {
	#region tbl_ScheduleRow
	/// <summary>
	/// Wraps strongly typed properties of table &quot;Schedule&quot;.
	/// </summary>
	/// <remarks>
	/// This row type can be used as a data transfer object (DTO).
	/// <para>
	/// A type safe .NET representation of a row from the &quot;Schedule&quot; table.
	/// </para>
	/// </remarks>
	[Serializable]
	public class tbl_ScheduleRow : tbl_ScheduleRow_Base {
		/// <summary>
		/// Initializes a new instance of the <see cref="tbl_ScheduleRow"/> class.
		/// </summary>
		public tbl_ScheduleRow() : base() {
		}
	}
	#endregion
}
