using System;

namespace PelteMex.Data.CodeDB {
	/// <summary>
	/// Represents a record of the 'tbl_Counter' table.
	/// </summary>
	[Serializable]
	public class tbl_CounterRow : tbl_CounterRow_Base {

		/// <summary>
		/// Constructs a new instance.
		/// </summary>
		public tbl_CounterRow () {
		} //tbl_CounterRow

	} //class tbl_CounterRow

} //namespace PelteMex.Data.CodeDB
