namespace PelteMex.Data.CodeDB {
	/// <summary>
	/// Represents a record of the 'tbl_Counter' table.
	/// </summary>
	[System.Serializable]
	public abstract class tbl_CounterRow_Base {

		/// <summary>
		/// Constructs a new instance.
		/// </summary>
		public tbl_CounterRow_Base () {
		} //tbl_CounterRow

		#region Members

		/// <summary>
		/// Neither column has a null flag, so a default row reports CounterValue 0 and a null
		/// CounterName.
		/// </summary>
		private int _counterValue;
		public int CounterValue {
			get { return _counterValue; }
			set { _counterValue = value; }
		} //CounterValue

		private string _counterName;
		public string CounterName {
			get { return _counterName; }
			set { _counterName = value; }
		} //CounterName
		#endregion //Members

		#region Methods

		/// <summary>
		/// Returns a string representation of this instance.
		/// </summary>
		/// <returns>A string representation of this instance.</returns>
		public override string ToString () {
			System.Text.StringBuilder ret = new System.Text.StringBuilder(GetType().Name);
			ret.Append(':');
			ret.Append("  CounterValue=");
			ret.Append(CounterValue);
			ret.Append("  CounterName=");
			// A null CounterName appends nothing, so it prints as an empty value after the equals
			// sign.
			ret.Append(CounterName);
			return ret.ToString();
		} //ToString
		#endregion Methods

	} //class tbl_CounterRow_Base

} //namespace PelteMex.Data.CodeDB
