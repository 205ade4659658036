/*
 * Holds one work item layout property row as plain get/set properties with no checks. The row has
 * two integer ids, a pair of name and value strings, a deleted flag, a byte-array cachestamp and a
 * transaction id.
 */
using System.Text;

namespace PelteMex.Data.ManagementDB
{
  [System.Serializable]
  public abstract class WorkItemLayoutPropertiesRow_Base
  {
    public WorkItemLayoutPropertiesRow_Base()
    {
    }

    int _propID;

    public int PropID
    {
      get { return _propID; }
      set { _propID = value; }
    }

    int _areaID;

    public int AreaID
    {
      get { return _areaID; }
      set { _areaID = value; }
    }

    string _name;

    public string Name
    {
      get { return _name; }
      set { _name = value; }
    }

    string _value;

    public string Value
    {
      get { return _value; }
      set { _value = value; }
    }

    bool _fDeleted;

    public bool FDeleted
    {
      get { return _fDeleted; }
      set { _fDeleted = value; }
    }

    /// <summary>
    /// The array is stored and returned as the same reference, so changes made to it by the caller
    /// show in the row.
    /// </summary>
    byte[] _physicalCachestamp;

    public byte[] PhysicalCachestamp
    {
      get { return _physicalCachestamp; }
      set { _physicalCachestamp = value; }
    }

    int _transactionID;

    public int TransactionID
    {
      get { return _transactionID; }
      set { _transactionID = value; }
    }

    /// <summary>
    /// PhysicalCachestamp is left out of the text, and FDeleted prints as True or False.
    /// </summary>
    public override string ToString()
    {
      StringBuilder sb = new StringBuilder(this.GetType().Name);
      sb.Append(':');

      sb.Append("  PropID=");
      sb.Append(this.PropID);
      sb.Append("  AreaID=");
      sb.Append(this.AreaID);
      sb.Append("  Name=");
      sb.Append(this.Name);
      sb.Append("  Value=");
      sb.Append(this.Value);
      sb.Append("  FDeleted=");
      sb.Append(this.FDeleted);
      sb.Append("  TransactionID=");
      sb.Append(this.TransactionID);

      return sb.ToString();
    }
  }
}
