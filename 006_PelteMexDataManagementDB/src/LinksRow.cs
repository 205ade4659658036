using System;
using System.Text;

  namespace PelteMex.Data.ManagementDB
  {
	/// <summary>
	/// Encapsulates a DataRow of type Links.
	///	</summary>
	[Serializable]
	public class LinksRow : LinksRow_Base
	{
    /// <summary>
    /// Create a new instance.
    /// </summary>
    public LinksRow()
    {
    }
  }

	/// <summary>
	/// Defines the Row primitive value type.
	///	</summary>
	[Serializable]
	public abstract class LinksRow_Base
	{
    /// <summary>
    /// Create a new instance.
    /// </summary>
    public LinksRow_Base()
    {
    }

    #region Properties.

    /// <summary>
    /// Get or set the Fk_source_registry_entry_id property.
    /// </summary>
    public int Fk_source_registry_entry_id
    {
      get
      {
        return _fk_source_registry_entry_id;
      }
      set
      {
        _fk_source_registry_entry_id = value;
      }
    }

    /// <summary>
    /// Get or set the Source_artifact_type_name property.
    /// </summary>
    public string Source_artifact_type_name
    {
      get
      {
        return _source_artifact_type_name;
      }
      set
      {
        _source_artifact_type_name = value;
      }
    }

    /// <summary>
    /// Get or set the Link_name property.
    /// </summary>
    public string Link_name
    {
      get
      {
        return _link_name;
      }
      set
      {
        _link_name = value;
      }
    }

    /// <summary>
    /// Get or set the Sink_registry_entry_type property.
    /// </summary>
    public string Sink_registry_entry_type
    {
      get
      {
        return _sink_registry_entry_type;
      }
      set
      {
        _sink_registry_entry_type = value;
      }
    }

    /// <summary>
    /// Get or set the Sink_artifact_type_name property.
    /// </summary>
    public string Sink_artifact_type_name
    {
      get
      {
        return _sink_artifact_type_name;
      }
      set
      {
        _sink_artifact_type_name = value;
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
    /// Convert a Links.Row to a string.
    /// </summary>
    /// <returns>
    /// A string representation of the value.
    /// </returns>
    public override string ToString()
    {
      // The output begins with the runtime type name, so a subclass shows its own name.
      StringBuilder s = new StringBuilder(GetType().Name);
      s.Append(':');
      { // Fk_source_registry_entry_id property.
        s.Append("  Fk_source_registry_entry_id=");
        // A null string property adds nothing after its label; appending null does not throw.
        s.Append(Fk_source_registry_entry_id);
      }
      { // Source_artifact_type_name property.
        s.Append("  Source_artifact_type_name=");
        s.Append(Source_artifact_type_name);
      }
      { // Link_name property.
        s.Append("  Link_name=");
        s.Append(Link_name);
      }
      { // Sink_registry_entry_type property.
        s.Append("  Sink_registry_entry_type=");
        s.Append(Sink_registry_entry_type);
      }
      { // Sink_artifact_type_name property.
        s.Append("  Sink_artifact_type_name=");
        s.Append(Sink_artifact_type_name);
      }
      { // TransactionID property.
        s.Append("  TransactionID=");
        s.Append(TransactionID);
      }
      // Every field is written on one line, each preceded by two spaces, for logging and
      // debugging.
      return s.ToString();
    }
    #endregion

    #region Private (instance) state.

    /// <summary>
    /// The backing field for the Fk_source_registry_entry_id property.
    /// </summary>
    private int _fk_source_registry_entry_id;

    /// <summary>
    /// The backing field for the Source_artifact_type_name property.
    /// </summary>
    private string _source_artifact_type_name;

    /// <summary>
    /// The backing field for the Link_name property.
    /// </summary>
    private string _link_name;

    /// <summary>
    /// The backing field for the Sink_registry_entry_type property.
    /// </summary>
    private string _sink_registry_entry_type;

    /// <summary>
    /// The backing field for the Sink_artifact_type_name property.
    /// </summary>
    private string _sink_artifact_type_name;

    /// <summary>
    /// The backing field for the TransactionID property.
    /// </summary>
    private int _transactionID;
    #endregion
  }
}
