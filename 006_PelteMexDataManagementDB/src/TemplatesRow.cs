using System;
using System.Text;

  namespace PelteMex.Data.ManagementDB
  {
	/// <summary>
	/// Encapsulates a DataRow of type Templates.
	///	</summary>
	[Serializable]
	public class TemplatesRow : TemplatesRow_Base
	{
    /// <summary>
    /// Create a new instance.
    /// </summary>
    public TemplatesRow()
    {
    }
  }

	/// <summary>
	/// Defines the Row primitive value type.
	///	</summary>
	[Serializable]
	public abstract class TemplatesRow_Base
	{
    /// <summary>
    /// Create a new instance.
    /// </summary>
    public TemplatesRow_Base()
    {
    }

    #region Properties.

    /// <summary>
    /// Get or set the TemplateId property.
    /// </summary>
    public int TemplateId
    {
      get
      {
        return _templateId;
      }
      set
      {
        _templateId = value;
      }
    }

    /// <summary>
    /// Get or set the TemplateName property.
    /// </summary>
    public string TemplateName
    {
      get
      {
        return _templateName;
      }
      set
      {
        _templateName = value;
      }
    }

    /// <summary>
    /// Get or set the TemplateData property.
    /// </summary>
    public byte[] TemplateData
    {
      get
      {
        return _templateData;
      }
      // The array is stored by reference with no copy, so changes the caller makes later show
      // through this property.
      set
      {
        _templateData = value;
      }
    }

    /// <summary>
    /// Get or set the State property.
    /// </summary>
    public string State
    {
      get
      {
        return _state;
      }
      set
      {
        _state = value;
      }
    }

    /// <summary>
    /// Get or set the Rank property.
    /// </summary>
    public int Rank
    {
      get
      {
        return _rank;
      }
      set
      {
        _rank = value;
      }
    }

    /// <summary>
    /// Get or set the Description property.
    /// </summary>
    public string Description
    {
      get
      {
        return _description;
      }
      set
      {
        _description = value;
      }
    }

    /// <summary>
    /// Get or set the Metadata property.
    /// </summary>
    public string Metadata
    {
      get
      {
        return _metadata;
      }
      set
      {
        _metadata = value;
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
    /// Convert a Templates.Row to a string.
    /// </summary>
    /// <returns>
    /// A string representation of the value.
    /// </returns>
    public override string ToString()
    {
      // TemplateData is left out of this string, so binary contents never show up in log text.
      StringBuilder s = new StringBuilder(GetType().Name);
      s.Append(':');
      { // TemplateId property.
        s.Append("  TemplateId=");
        s.Append(TemplateId);
      }
      { // TemplateName property.
        s.Append("  TemplateName=");
        s.Append(TemplateName);
      }
      { // State property.
        s.Append("  State=");
        s.Append(State);
      }
      { // Rank property.
        s.Append("  Rank=");
        s.Append(Rank);
      }
      { // Description property.
        s.Append("  Description=");
        s.Append(Description);
      }
      { // Metadata property.
        s.Append("  Metadata=");
        s.Append(Metadata);
      }
      { // TransactionID property.
        s.Append("  TransactionID=");
        s.Append(TransactionID);
      }
      // The fields appear in declared order apart from the omitted TemplateData, so the output
      // stays short when the template is large.
      return s.ToString();
    }
    #endregion

    #region Private (instance) state.

    /// <summary>
    /// The backing field for the TemplateId property.
    /// </summary>
    private int _templateId;

    /// <summary>
    /// The backing field for the TemplateName property.
    /// </summary>
    private string _templateName;

    /// <summary>
    /// The backing field for the TemplateData property.
    /// </summary>
    private byte[] _templateData;

    /// <summary>
    /// The backing field for the State property.
    /// </summary>
    private string _state;

    /// <summary>
    /// The backing field for the Rank property.
    /// </summary>
    private int _rank;

    /// <summary>
    /// The backing field for the Description property.
    /// </summary>
    private string _description;

    /// <summary>
    /// The backing field for the Metadata property.
    /// </summary>
    private string _metadata;

    /// <summary>
    /// The backing field for the TransactionID property.
    /// </summary>
    private int _transactionID;
    #endregion
  }
}
