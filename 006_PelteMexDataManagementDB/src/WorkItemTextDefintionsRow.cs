using System;
using System.Text;

  namespace PelteMex.Data.ManagementDB
  {
	/// <summary>
	/// Encapsulates a DataRow of type WorkItemTextDefintions.
	///	</summary>
	[Serializable]
	public class WorkItemTextDefintionsRow : WorkItemTextDefintionsRow_Base
	{
    /// <summary>
    /// Create a new instance.
    /// </summary>
    public WorkItemTextDefintionsRow()
    {
    }
  }

	/// <summary>
	/// Defines the Row primitive value type.
	///	</summary>
	[Serializable]
	public abstract class WorkItemTextDefintionsRow_Base
	{
    /// <summary>
    /// Create a new instance.
    /// </summary>
    public WorkItemTextDefintionsRow_Base()
    {
    }

    #region Properties.

    /// <summary>
    /// Get or set the AddedDate property.
    /// </summary>
    public DateTime AddedDate
    {
      get
      {
        return _addedDate;
      }
      set
      {
        _addedDate = value;
      }
    }

    /// <summary>
    /// Get or set the FldID property.
    /// </summary>
    public int FldID
    {
      get
      {
        return _fldID;
      }
      set
      {
        _fldID = value;
      }
    }

    /// <summary>
    /// Get or set the ID property.
    /// </summary>
    public int ID
    {
      get
      {
        return _id;
      }
      set
      {
        _id = value;
      }
    }

    /// <summary>
    /// Get or set the Words property.
    /// </summary>
    public string Words
    {
      get
      {
        return _words;
      }
      set
      {
        _words = value;
      }
    }

    /// <summary>
    /// Get or set the ChangedOrder property.
    /// </summary>
    public byte[] ChangedOrder
    {
      get
      {
        return _changedOrder;
      }
      // The array is stored by reference, so the caller and this row share the same bytes.
      set
      {
        _changedOrder = value;
      }
    }

    /// <summary>
    /// Get or set the Rev property.
    /// </summary>
    public int Rev
    {
      get
      {
        return _rev;
      }
      set
      {
        _rev = value;
      }
    }

    /// <summary>
    /// Get or set the TransactionID property.
    /// </summary>
    public int TransactionID
    {
      get
      {
        return _transactionID;
      }
      set
      {
        _transactionID = value;
      }
    }
    #endregion

    #region ToString method.

    /// <summary>
    /// Convert a WorkItemTextDefintions.Row to a string.
    /// </summary>
    /// <returns>
    /// A string representation of the value.
    /// </returns>
    public override string ToString()
    {
      // ChangedOrder is left out of the output, so two rows differing only in that field produce
      // the same string.
      StringBuilder s = new StringBuilder(GetType().Name);
      s.Append(':');
      { // AddedDate property.
        s.Append("  AddedDate=");
        // The date is formatted with the current culture, so the same row can produce different
        // text on different machines.
        s.Append(AddedDate);
      }
      { // FldID property.
        s.Append("  FldID=");
        s.Append(FldID);
      }
      { // ID property.
        s.Append("  ID=");
        s.Append(ID);
      }
      { // Words property.
        s.Append("  Words=");
        s.Append(Words);
      }
      { // Rev property.
        s.Append("  Rev=");
        s.Append(Rev);
      }
      { // TransactionID property.
        s.Append("  TransactionID=");
        s.Append(TransactionID);
      }
      return s.ToString();
    }
    #endregion

    #region Private (instance) state.

    /// <summary>
    /// The backing field for the AddedDate property.
    /// </summary>
    private DateTime _addedDate;

    /// <summary>
    /// The backing field for the FldID property.
    /// </summary>
    private int _fldID;

    /// <summary>
    /// The backing field for the ID property.
    /// </summary>
    private int _id;

    /// <summary>
    /// The backing field for the Words property.
    /// </summary>
    private string _words;

    /// <summary>
    /// The backing field for the ChangedOrder property.
    /// </summary>
    private byte[] _changedOrder;

    /// <summary>
    /// The backing field for the Rev property.
    /// </summary>
    private int _rev;

    /// <summary>
    /// The backing field for the TransactionID property.
    /// </summary>
    private int _transactionID;
    #endregion
  }
}
