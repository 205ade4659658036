namespace PelteMex.Data.WorkItemDB {
  /// <summary>
  /// The base table row class which corresponds to the 'ADObjectMemberships' table.
  /// </summary>
  [System.Serializable()]
  public abstract class ADObjectMembershipsRow_Base
  {

    string _objectSID;
    string _memberObjectSID;

    /// <summary>
    /// Initializes a new instance of <see cref="ADObjectMembershipsRow_Base"/>.
    /// </summary>
    public ADObjectMembershipsRow_Base() {}

    /// <summary>
    /// Gets/sets the value of the 'ObjectSID' column in the 'ADObjectMemberships' table.
    /// </summary>
    public string ObjectSID
    {
      get { return _objectSID; }
      set { _objectSID = value; }
    }

    /// <summary>
    /// Gets/sets the value of the 'MemberObjectSID' column in the 'ADObjectMemberships' table.
    /// </summary>
    public string MemberObjectSID
    {
      get { return _memberObjectSID; }
      set { _memberObjectSID = value; }
    }


    /// <summary>
    /// Returns a string representation of the table row structure.
    /// </summary>
    /// <returns>A string representation of the table row structure.</returns>
    public override string ToString()
    {
      // The output starts with the runtime type name, so a derived row class shows its own name. A
      // null SID adds nothing after its label.
      System.Text.StringBuilder sb = new System.Text.StringBuilder(this.GetType().Name);
      sb.Append(':');
      sb.Append("  ObjectSID=");
      sb.Append(this.ObjectSID);
      sb.Append("  MemberObjectSID=");
      sb.Append(this.MemberObjectSID);
      return sb.ToString();
    }
  }
}
