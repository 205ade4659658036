namespace PelteMex.Data.WorkItemDB {
    using System;
    using System.Text;


    #region BaseClass
    /// <summary>Base class for rows of archived past field data.</summary>
    /// <remarks>Code should use/subclass FieldsDataArchiveRow rather than FieldsDataArchiveRow_Base.</remarks>
    [Serializable()]
    public abstract class FieldsDataArchiveRow_Base{
        int _fldID;
        /// <summary>from the database: strangely clean archival of old Fields.</summary><remarks><para>From the database: "needed so that indexing filter is easy. Future indicators can include project kinds. At the very least, but temporarily in retrospect, it should have an appropriate WorkItemTypeID... but that challenges assumptions throughout, now."</para><para>DB Type int.</para></remarks>
        public int FldID {get {return _fldID;} set {_fldID = value;}}
        
        int _id;
        /// <summary>from the database: because Fields table should have number suffix "Archive" of course.</summary><remarks>DB Type int.</remarks>
        public int ID {get {return _id;} set {_id = value;}}
        
        string _value;
        /// <summary>from the database: strangely clean archival</summary><remarks>DB Type varchar.</remarks>
        public string Value {get {return _value;} set {_value = value;}}
        
        /// <summary>
        /// Prints FldID, ID and Value in declaration order after the runtime type name; a null
        /// Value prints as nothing, the same as an empty one.
        /// </summary>
        public override string ToString() {
            System.Text.StringBuilder __sb = new StringBuilder(GetType().Name);
            __sb.Append(':');
            __sb.Append("  FldID=");__sb.Append(FldID);
            __sb.Append("  ID=");__sb.Append(ID);
            __sb.Append("  Value=");__sb.Append(Value);
            return __sb.ToString();
        }
    }
    #endregion BaseClass
    
    #region DerivedClasses
    /// <summary>
    /// Empty subclass for code to use instead of the abstract base; it carries the Serializable
    /// attribute.
    /// </summary>
    [Serializable()]
	public class FieldsDataArchiveRow : FieldsDataArchiveRow_Base {
    } // end class FieldsDataArchiveRow
    #endregion DerivedClasses
}
