namespace PelteMex.Data.WorkItemDB {
    using System;
    using System.Text;


    #region BaseClass
    /// <summary>Defines usages of Fields, to define projects with custom fields and schemata.  Each Usage has a different blob of data with specific knowledge of how apply this usage to the basic idea of work items, or command control, or what have you.</summary>
    /// <remarks>Code should use/subclass FieldUsagesRow rather than FieldUsagesRow_Base.</remarks>
    [Serializable()]
    public abstract class FieldUsagesRow_Base{
        int _fldUsageID;
        /// <summary>row identifier for the primary keys of the table</summary><remarks>DB Type int.</remarks>
        public int FldUsageID {get {return _fldUsageID;} set {_fldUsageID = value;}}
        
        int _objectID;
        /// <summary>points to the object type being controlled</summary><remarks>DB Type int.</remarks>
        public int ObjectID {get {return _objectID;} set {_objectID = value;}}
        
        int _fldID;
        /// <summary>which field value to use for usage</summary><remarks>DB Type int.</remarks>
        public int FldID {get {return _fldID;} set {_fldID = value;}}
        
        int _directObjectID;
        /// <summary>if the usage is of type object link, specify the object being controlled, here.</summary><remarks>DB Type int.</remarks>
        public int DirectObjectID {get {return _directObjectID;} set {_directObjectID = value;}}
        
        bool _fOftenQueried;
        /// <summary>used to prioritize retrieving field names for this usage when this project is set, etc..</summary><remarks>DB Type bit.</remarks>
        public bool FOftenQueried {get {return _fOftenQueried;} set {_fOftenQueried = value;}}
        
        bool _fOldOftenQueried;
        /// <summary>used to remember over delete/re-use that frequent was set previously</summary><remarks>DB Type bit.</remarks>
        public bool FOldOftenQueried {get {return _fOldOftenQueried;} set {_fOldOftenQueried = value;}}
        
        /// <summary>
        /// A row with this set is meant to be kept when usages are deleted.
        /// </summary>
        bool _fCore;
        /// <summary>used to prevent deletion of core fields</summary><remarks>DB Type bit.</remarks>
        public bool FCore {get {return _fCore;} set {_fCore = value;}}
        
        /// <summary>
        /// Per the summary, the project specialization goes only when every usage is deleted and
        /// the field is otherwise unused apart from queries.
        /// </summary>
        bool _fDeleted;
        /// <summary>used to remove project specialization of field set; note that all usages must be deleted, and the field must be unused aside from queries as well.</summary><remarks>DB Type bit.</remarks>
        public bool FDeleted {get {return _fDeleted;} set {_fDeleted = value;}}
        
        bool _fOldDeleted;
        /// <summary>used to track deletion after re-use and revival of the field</summary><remarks>DB Type bit.</remarks>
        public bool FOldDeleted {get {return _fOldDeleted;} set {_fOldDeleted = value;}}
        
        /// <summary>
        /// The array reference is stored and returned as is, so a caller that changes its contents
        /// changes this row's value.
        /// </summary>
        private byte[] _physicalCachestamp;
        /// <summary>from the database: Used to save the cache time stamp for cached data. as of v1.3, we no longer respect this stamp, but store it in this field, so the old cache can be cleared quickly again if cache keys or options are changed.</summary>
        ///<remarks>DB Type longblob.</remarks> 
        public byte[] PhysicalCachestamp {
            get {return _physicalCachestamp;} set {_physicalCachestamp = value;}
        }
        
        /// <summary>
        /// Same reference behaviour as PhysicalCachestamp: the getter and setter share the caller's
        /// array, not a copy.
        /// </summary>
        private byte[] _cachestamp;
        /// <summary>from the database: Used to save the version of the cache that goes along with this Fields Usage, to know if a new rules file has been saved since the cache was written and eliminate the cache if so.</summary>
        ///<remarks>DB Type longblob.</remarks> 
        public byte[] Cachestamp {
            get {return _cachestamp;} set {_cachestamp = value;}
        }
        
        /// <summary>
        /// Lists the scalar columns only; the two cachestamp byte arrays are left out of the text.
        /// Any new column must be added here by hand to appear in the output.
        /// </summary>
        public override string ToString() {
            System.Text.StringBuilder __sb = new StringBuilder(GetType().Name);
            __sb.Append(':');
            __sb.Append("  FldUsageID=");__sb.Append(FldUsageID);
            __sb.Append("  ObjectID=");__sb.Append(ObjectID);
            __sb.Append("  FldID=");__sb.Append(FldID);
            __sb.Append("  DirectObjectID=");__sb.Append(DirectObjectID);
            __sb.Append("  FOftenQueried=");__sb.Append(FOftenQueried);
            __sb.Append("  FOldOftenQueried=");__sb.Append(FOldOftenQueried);
            __sb.Append("  FCore=");__sb.Append(FCore);
            __sb.Append("  FDeleted=");__sb.Append(FDeleted);
            __sb.Append("  FOldDeleted=");__sb.Append(FOldDeleted);
            return __sb.ToString();
        }
    }
    #endregion BaseClass
}
