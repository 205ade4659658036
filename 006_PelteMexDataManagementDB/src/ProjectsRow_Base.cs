/*
 * Holds one Projects row as plain properties: a Guid project id, a name, a state, a transaction id
 * and a template id that can be null in the database. ToString lists all five properties.
 */
using System;
using System.Text;

namespace PelteMex.Data.ManagementDB
{
  [Serializable]
  public abstract class ProjectsRow_Base
  {
    public ProjectsRow_Base()
    {
    }

    Guid _project_id;

    public Guid Project_id
    {
      get { return _project_id; }
      set { _project_id = value; }
    }

    string _project_name;

    public string Project_name
    {
      get { return _project_name; }
      set { _project_name = value; }
    }

    /// <summary>
    /// Starts true, so a new row has no template id until Template_id is set, and setting
    /// Template_id clears the flag.
    /// </summary>
    bool _template_idNull = true;
    int _template_id;

    public int Template_id
    {
      get
      {
        // Reading Template_id while the flag is set throws, so callers check IsTemplate_idNull
        // first. Setting IsTemplate_idNull to true keeps the stored number but makes the getter
        // refuse it.
        if (this.IsTemplate_idNull)
          throw new InvalidOperationException("Cannot get value because it is DBNull.");

        return _template_id;
      }
      set
      {
        _template_idNull = false;
        _template_id = value;
      }
    }

    public bool IsTemplate_idNull
    {
      get { return _template_idNull; }
      set { _template_idNull = value; }
    }

    string _state;

    public string State
    {
      get { return _state; }
      set { _state = value; }
    }

    int _transactionID;

    public int TransactionID
    {
      get { return _transactionID; }
      set { _transactionID = value; }
    }

    public override string ToString()
    {
      StringBuilder sb = new StringBuilder(this.GetType().Name);
      sb.Append(':');

      sb.Append("  Project_id=");
      sb.Append(this.Project_id);
      sb.Append("  Project_name=");
      sb.Append(this.Project_name);
      sb.Append("  Template_id=");
      // Prints <NULL> instead of calling the getter, which would throw for a null template id.
      sb.Append(this.IsTemplate_idNull ? "<NULL>" : this.Template_id.ToString());
      sb.Append("  State=");
      sb.Append(this.State);
      sb.Append("  TransactionID=");
      sb.Append(this.TransactionID);

      return sb.ToString();
    }
  }
}
