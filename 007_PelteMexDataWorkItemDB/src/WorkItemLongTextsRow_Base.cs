namespace PelteMex.Data.WorkItemDB
{
	#region Using directives

	using System;
	using System.Text;

	#endregion

	/// <summary>
	/// An object representation of the 'WorkItemLongTextsRow' table. [No description found]
	/// </summary>
	[Serializable]
	public abstract class WorkItemLongTextsRow_Base
	{
		#region Member Variables

		private DateTime _addedDate;
		private int _fldID;
		private int _id;
		private string _words;
		private byte[] _changedOrder;
		private int _rev;

		#endregion

		#region Constructors

		/// <summary>
		/// Every field keeps its type default until set: zero, DateTime.MinValue or null.
		/// </summary>
		public WorkItemLongTextsRow_Base()
		{
		}

		#endregion

		#region Properties

		/// <summary>
		/// No description in database.
		/// </summary>
		public DateTime AddedDate
		{
			get { return _addedDate; }
			set { _addedDate = value; }
		}

		/// <summary>
		/// No description in database.
		/// </summary>
		public int FldID
		{
			get { return _fldID; }
			set { _fldID = value; }
		}

		/// <summary>
		/// No description in database.
		/// </summary>
		public int ID
		{
			get { return _id; }
			set { _id = value; }
		}

		/// <summary>
		/// No description in database.
		/// </summary>
		public string Words
		{
			get { return _words; }
			set { _words = value; }
		}

		/// <summary>
		/// No description in database.
		/// </summary>
		public byte[] ChangedOrder
		{
			get { return _changedOrder; }
			set { _changedOrder = value; }
		}

		/// <summary>
		/// No description in database.
		/// </summary>
		public int Rev
		{
			get { return _rev; }
			set { _rev = value; }
		}

		#endregion
		
		#region ToString
		/// <summary>
		/// Returns a readable representation of this instance.
		/// </summary>
		/// <returns>A readable representation of this instance.</returns>
		public override string ToString()
		{
			// The output starts with the runtime type name, so a subclass shows its own name.
			StringBuilder result = new StringBuilder(GetType().Name);
			result.Append(':');
			result.Append("  AddedDate=");
			result.Append(AddedDate);
			result.Append("  FldID=");
			result.Append(FldID);
			result.Append("  ID=");
			result.Append(ID);
			// A null Words value appends nothing, leaving an empty text after the label.
			result.Append("  Words=");
			result.Append(Words);
			// ChangedOrder is a byte array and is left out of the readable form.
			result.Append("  Rev=");
			result.Append(Rev);

			return result.ToString();
		}
		#endregion
	}
}
