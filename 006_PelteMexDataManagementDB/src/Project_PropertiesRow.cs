using System;
using System.Text;

namespace PelteMex.Data.ManagementDB
{
  /// <summary>
  /// Encapsulates a DataRow of type Project_Properties.
  /// </summary>
  [Serializable]
  public class Project_PropertiesRow : Project_PropertiesRow_Base
  {
    /// <summary>
    /// Create a new instance.
    /// </summary>
    public Project_PropertiesRow()
    {
    }
  }

  /// <summary>
  /// Defines the Row primitive value type.
  /// </summary>
  [Serializable]
  public abstract class Project_PropertiesRow_Base
  {
    /// <summary>
    /// Create a new instance.
    /// </summary>
    public Project_PropertiesRow_Base()
    {
    }

    #region Properties.

    /// <summary>
    /// Get or set the Project_id property.
    /// </summary>
    public Guid Project_id
    {
      get
      {
        return _project_id;
      }
      set
      {
        _project_id = value;
      }
    }

    /// <summary>
    /// Get or set the Name property.
    /// </summary>
    public string Name
    {
      get
      {
        return _name;
      }
      set
      {
        _name = value;
      }
    }

    /// <summary>
    /// Get or set the Value property.
    /// </summary>
    public string Value
    {
      get
      {
        return _value;
      }
      set
      {
        _value = value;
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
    /// Convert a Project_Properties.Row to a string.
    /// </summary>
    /// <returns>
    /// A string representation of the value.
    /// </returns>
    public override string ToString()
    {
      StringBuilder s = new StringBuilder(GetType().Name);
      s.Append(':');
      { // Project_id property.
        s.Append("  Project_id=");
        // Guid values are written in the default hyphenated form.
        s.Append(Project_id);
      }
      { // Name property.
        s.Append("  Name=");
        s.Append(Name);
      }
      { // Value property.
        s.Append("  Value=");
        s.Append(Value);
      }
      { // TransactionID property.
        s.Append("  TransactionID=");
        s.Append(TransactionID);
      }
      // All four fields appear in the order declared, so Project_id and Name tell rows apart in
      // logs.
      return s.ToString();
    }
    #endregion

    #region Private (instance) state.

    /// <summary>
    /// The backing field for the Project_id property.
    /// </summary>
    private Guid _project_id;

    /// <summary>
    /// The backing field for the Name property.
    /// </summary>
    private string _name;

    /// <summary>
    /// The backing field for the Value property.
    /// </summary>
    private string _value;

    /// <summary>
    /// The backing field for the TransactionID property.
    /// </summary>
    private int _transactionID;
    #endregion
  }
}
