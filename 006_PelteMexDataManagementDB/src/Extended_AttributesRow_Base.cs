/*
 * Holds one extended-attribute row as plain get/set properties with no checks: a pair of name and
 * value strings tied to a registration entry id and a transaction id. ToString writes the runtime
 * type name, then each of the four properties as Name=value.
 */
using System.Text;

namespace PelteMex.Data.ManagementDB
{
  [System.Serializable]
  public abstract class Extended_AttributesRow_Base
  {
    public Extended_AttributesRow_Base()
    {
    }

    int _fk_registration_entry_id;

    public int Fk_registration_entry_id
    {
      get { return _fk_registration_entry_id; }
      set { _fk_registration_entry_id = value; }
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

    int _transactionID;

    public int TransactionID
    {
      get { return _transactionID; }
      set { _transactionID = value; }
    }

    /// <summary>
    /// StringBuilder.Append with a null string appends nothing, so a null Name or Value shows as an
    /// empty value after its label.
    /// </summary>
    public override string ToString()
    {
      StringBuilder sb = new StringBuilder(this.GetType().Name);
      sb.Append(':');

      sb.Append("  Fk_registration_entry_id=");
      sb.Append(this.Fk_registration_entry_id);
      sb.Append("  Name=");
      sb.Append(this.Name);
      sb.Append("  Value=");
      sb.Append(this.Value);
      sb.Append("  TransactionID=");
      sb.Append(this.TransactionID);

      return sb.ToString();
    }
  }
}
