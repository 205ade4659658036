namespace PelteMex.Data.CodeDB {
	/// <summary>
	/// Represents a collection of 'tbl_Counter' records.
	/// </summary>
	public class tbl_CounterCollection : tbl_CounterCollection_Base {

		/// <summary>
		/// Constructs a new instance.
		/// </summary>
		/// <param name="db">Data context to work with.</param>
		internal tbl_CounterCollection (TfsVersionControl db) : base(db) {
		} //tbl_CounterCollection

	} //class tbl_CounterCollection

} //namespace PelteMex.Data.CodeDB
