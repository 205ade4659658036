namespace PelteMex.Data.WorkItemDB {
    using System;
    using System.Text;


    #region BaseClass
    /// <summary>Base class for the row of data defining the rules system, which provides the authorization system</summary>
    /// <remarks>Code should use/subclass RulesRow rather than RulesRow_Base.</remarks>
    [Serializable()]
    public abstract class RulesRow_Base{
        int _id;
        /// <summary>row identifier for the primary keys of the table</summary><remarks>DB Type int.</remarks>
        public int ID {get {return _id;} set {_id = value;}}
        
        bool _fEditable;
        /// <remarks><para>From the database: "is this rule editable? if the system gets too confused it might unset this... otherwise should be forced true"</para><para>DB Type bit.</para></remarks>
        public bool FEditable {get {return _fEditable;} set {_fEditable = value;}}
        
        bool _fSemiEditable;
        /// <remarks><para>From the database: "is this rule semi editable? if the system gets too confused it might unset this... otherwise should be forced true"</para><para>DB Type bit.</para></remarks>
        public bool FSemiEditable {get {return _fSemiEditable;} set {_fSemiEditable = value;}}
        
        int _rootTreeID;
        /// <summary>applies to all tree nodes below this one</summary><remarks>DB Type int.</remarks>
        public int RootTreeID {get {return _rootTreeID;} set {_rootTreeID = value;}}
        
        /// <summary>
        /// Per the column note, -3 means all areas, -4 none, and 0 or above is an area id.
        /// </summary>
        int _systemAreaId;
        /// <summary>modular area scoping. TreeID is for older compatibility.  AreaID is new</summary><remarks><para>From the database: "-3=all, >=0=".work_items_area".id, -4=none"</para><para>DB Type int.</para></remarks>
        public int SystemAreaId {get {return _systemAreaId;} set {_systemAreaId = value;}}
        
        string _areaIDstr;
        /// <summary>alternate URL access</summary><remarks>DB Type varchar.</remarks>
        public string AreaIDstr {get {return _areaIDstr;} set {_areaIDstr = value;}}
        
        int _projectID;
        /// <summary>applies to all projects in this workspace</summary><remarks>DB Type int.</remarks>
        public int ProjectID {get {return _projectID;} set {_projectID = value;}}
        
        bool _fFlowDownTree;
        /// <remarks><para>From the database: "does it pass the rules checking of this node flow down to children"</para><para>DB Type bit.</para></remarks>
        public bool FFlowDownTree {get {return _fFlowDownTree;} set {_fFlowDownTree = value;}}
        
        bool _fFlowAroundTree;
        /// <remarks><para>From the database: "does it pass the rules checking of this node flow out of this node to all project links"</para><para>DB Type bit.</para></remarks>
        public bool FFlowAroundTree {get {return _fFlowAroundTree;} set {_fFlowAroundTree = value;}}
        
        /// <summary>
        /// Per the column note, 0 (or a null column) means all people, -1 anonymous and -2 self;
        /// any other value names one person.
        /// </summary>
        int _personID;
        /// <summary>on which people?</summary><remarks><para>From the database: "you can set this to a value for that predefined value, zero or null for all, -1 for anon, -2 for self, or add special handlers in the code (better to convert them here, to -2 for instance, though)"</para><para>DB Type int.</para></remarks>
        public int PersonID {get {return _personID;} set {_personID = value;}}
        
        bool _fInversePersonID;
        /// <summary>inverts whois definition</summary><remarks><para>From the database: "if you pick a person, invert that to restrict all but this person"</para><para>DB Type bit.</para></remarks>
        public bool FInversePersonID {get {return _fInversePersonID;} set {_fInversePersonID = value;}}
        
        int _fld1ID;
        /// <summary>FLDID</summary><remarks>DB Type int.</remarks>
        public int Fld1ID {get {return _fld1ID;} set {_fld1ID = value;}}
        
        int _fld1IsConstID;
        /// <summary>field-equals-field checking</summary><remarks><para>From the database: "new for v1.4"</para><para>DB Type int.</para></remarks>
        public int Fld1IsConstID {get {return _fld1IsConstID;} set {_fld1IsConstID = value;}}
        
        int _fld1WasConstID;
        /// <summary>field-was-field checking</summary><remarks><para>From the database: "new for v1.4"</para><para>DB Type int.</para></remarks>
        public int Fld1WasConstID {get {return _fld1WasConstID;} set {_fld1WasConstID = value;}}
        
        int _fld2ID;
        /// <summary>FLD2ID</summary><remarks>DB Type int.</remarks>
        public int Fld2ID {get {return _fld2ID;} set {_fld2ID = value;}}
        
        int _fld2IsConstID;
        /// <summary>field-equals-field checking</summary><remarks><para>From the database: "new for v1.4"</para><para>DB Type int.</para></remarks>
        public int Fld2IsConstID {get {return _fld2IsConstID;} set {_fld2IsConstID = value;}}
        
        int _fld2WasConstID;
        /// <summary>field-was-field checking</summary><remarks><para>From the database: "new for v1.4"</para><para>DB Type int.</para></remarks>
        public int Fld2WasConstID {get {return _fld2WasConstID;} set {_fld2WasConstID = value;}}
        
        int _fld3ID;
        /// <summary>FLD3ID</summary><remarks>DB Type int.</remarks>
        public int Fld3ID {get {return _fld3ID;} set {_fld3ID = value;}}
        
        int _fld3IsConstID;
        public int Fld3IsConstID {get {return _fld3IsConstID;} set {_fld3IsConstID = value;}}
        
        int _fld3WasConstID;
        public int Fld3WasConstID {get {return _fld3WasConstID;} set {_fld3WasConstID = value;}}
        
        int _fld4ID;
        /// <summary>FLD4ID</summary><remarks>DB Type int.</remarks>
        public int Fld4ID {get {return _fld4ID;} set {_fld4ID = value;}}
        
        int _fld4IsConstID;
        public int Fld4IsConstID {get {return _fld4IsConstID;} set {_fld4IsConstID = value;}}
        
        int _fld4WasConstID;
        public int Fld4WasConstID {get {return _fld4WasConstID;} set {_fld4WasConstID = value;}}
        
        /// <summary>
        /// Per the column note, 0 through -3 all mean none, so any of them disables object scoping;
        /// only -4 widens to all indexing objects.
        /// </summary>
        int _objectTypeScopeID;
        /// <summary>FLD5ID is repurposed for object.</summary><remarks><para>From the database: "0,-1,-2,-3 = none, -4 = all indexing objects(only for use with Fld=index related fields)"</para><para>DB Type int.</para></remarks>
        public int ObjectTypeScopeID {get {return _objectTypeScopeID;} set {_objectTypeScopeID = value;}}
        
        bool _fUnless;
        /// <summary>if true, we get notified of anything that does NOT meet the filter above</summary><remarks><para>From the database: "same as above, but negated... one might wish to subscribe to all changes"</para><para>DB Type bit.</para></remarks>
        public bool FUnless {get {return _fUnless;} set {_fUnless = value;}}
        
        bool _fReverse;
        /// <summary>if true, events will be processed in opposite order of arrival. Else 0</summary><remarks>DB Type bit.</remarks>
        public bool FReverse {get {return _fReverse;} set {_fReverse = value;}}
        
        int _ifFldID;
        /// <summary>FLDID</summary><remarks>DB Type int.</remarks>
        public int IfFldID {get {return _ifFldID;} set {_ifFldID = value;}}
        
        string _ifFldIDstr;
        /// <summary>Symbolic access for field</summary><remarks>DB Type varchar.</remarks>
        public string IfFldIDstr {get {return _ifFldIDstr;} set {_ifFldIDstr = value;}}
        
        bool _fIfNot;
        /// <summary>if FIfNot or in second rule, negate next two</summary><remarks>DB Type bit.</remarks>
        public bool FIfNot {get {return _fIfNot;} set {_fIfNot = value;}}
        
        int _ifConstID;
        /// <summary>rule clause for simple case: field with constant value, or change from value</summary><remarks>DB Type int.</remarks>
        public int IfConstID {get {return _ifConstID;} set {_ifConstID = value;}}
        
        string _ifConstIDstr;
        /// <summary>Symbolic alternate</summary><remarks><para>From the database: "destroys normalization but we need virgin persistence"</para><para>DB Type varchar.</para></remarks>
        public string IfConstIDstr {get {return _ifConstIDstr;} set {_ifConstIDstr = value;}}
        
        int _if2FldID;
        /// <summary>rule clause for second rule</summary><remarks>DB Type int.</remarks>
        public int If2FldID {get {return _if2FldID;} set {_if2FldID = value;}}
        
        string _if2FldIDstr;
        /// <summary>Symbolic alternate</summary><remarks>DB Type varchar.</remarks>
        public string If2FldIDstr {get {return _if2FldIDstr;} set {_if2FldIDstr = value;}}
        
        bool _fIf2Not;
        /// <summary>negate the second rule</summary><remarks>DB Type bit.</remarks>
        public bool FIf2Not {get {return _fIf2Not;} set {_fIf2Not = value;}}
        
        int _if2ConstID;
        /// <summary>builds expression with if, else, if2</summary><remarks>DB Type int.</remarks>
        public int If2ConstID {get {return _if2ConstID;} set {_if2ConstID = value;}}
        
        string _if2ConstIDstr;
        /// <summary>Symbolic alternate</summary><remarks>DB Type varchar.</remarks>
        public string If2ConstIDstr {get {return _if2ConstIDstr;} set {_if2ConstIDstr = value;}}
        
        int _thenFldID;
        /// <summary>rule clause for simple case: restrict to transitions involving these fields. later consider exclusive fields</summary><remarks>DB Type int.</remarks>
        public int ThenFldID {get {return _thenFldID;} set {_thenFldID = value;}}
        
        string _thenFldIDstr;
        /// <summary>Symbolic alternate</summary><remarks>DB Type varchar.</remarks>
        public string ThenFldIDstr {get {return _thenFldIDstr;} set {_thenFldIDstr = value;}}
        
        bool _fThenNot;
        /// <summary>used if ThenFldID != 0 ... requires Old or new, not both</summary><remarks>DB Type bit.</remarks>
        public bool FThenNot {get {return _fThenNot;} set {_fThenNot = value;}}
        
        bool _fThenImplicitEmpty;
        /// <remarks><para>From the database: "used if ThenFldID != 0 ... treat old value as if it were empty"</para><para>DB Type bit.</para></remarks>
        public bool FThenImplicitEmpty {get {return _fThenImplicitEmpty;} set {_fThenImplicitEmpty = value;}}
        
        bool _fThenImplicitUnchanged;
        /// <remarks><para>From the database: "??? used if ThenFldID != 0, and 2 events are combined. flags cases where the value is not changed"</para><para>DB Type bit.</para></remarks>
        public bool FThenImplicitUnchanged {get {return _fThenImplicitUnchanged;} set {_fThenImplicitUnchanged = value;}}
        
        bool _fThenLike;
        /// <remarks><para>From the database: "used if ThenFldID != 0 ... use like compare. requires both old and new."</para><para>DB Type bit.</para></remarks>
        public bool FThenLike {get {return _fThenLike;} set {_fThenLike = value;}}
        
        bool _fThenInterior;
        /// <summary>Used primarily for nodes in the tree</summary><remarks>DB Type bit.</remarks>
        public bool FThenInterior {get {return _fThenInterior;} set {_fThenInterior = value;}}
        
        bool _fThenLeaf;
        public bool FThenLeaf {get {return _fThenLeaf;} set {_fThenLeaf = value;}}
        
        bool _fThenOneLevel;
        public bool FThenOneLevel {get {return _fThenOneLevel;} set {_fThenOneLevel = value;}}
        
        bool _fThenTwoPlus;
        public bool FThenTwoPlus {get {return _fThenTwoPlus;} set {_fThenTwoPlus = value;}}
        
        int _thenConstID;
        /// <summary>rule clause for 'then' portion. can be combined with fld item above</summary><remarks>DB Type int.</remarks>
        public int ThenConstID {get {return _thenConstID;} set {_thenConstID = value;}}
        
        string _thenConstIDstr;
        /// <summary>Symbolic alternative</summary><remarks><para>From the database: "destroys normalization but we need virgin persistence"</para><para>DB Type varchar.</para></remarks>
        public string ThenConstIDstr {get {return _thenConstIDstr;} set {_thenConstIDstr = value;}}
        
        /// <summary>
        /// The column note lists a third state, 2, but a bool holds only true or false, so that
        /// state cannot be carried by this property.
        /// </summary>
        bool _fThenConstLargeText;
        /// <summary>used if ThenConstVal is large... should we use Small, Large, or Try to Decide.</summary><remarks><para>From the database: "2=try to decide, 1=true, 0=false"</para><para>DB Type bit.</para></remarks>
        public bool FThenConstLargeText {get {return _fThenConstLargeText;} set {_fThenConstLargeText = value;}}
        
        int _changerID;
        /// <remarks><para>From the database: "last person to change usages. needed for sync of caching when caching is done "</para><para>DB Type int.</para></remarks>
        public int ChangerID {get {return _changerID;} set {_changerID = value;}}
        
        DateTime _changeDate;
        /// <remarks><para>From the database: "last time any change happened."</para><para>DB Type datetime.</para></remarks>
        public DateTime ChangeDate {get {return _changeDate;} set {_changeDate = value;}}
        
        bool _fUsageChanged;
        /// <summary>when set, higher cache cleans do not re-query ComputedUsages</summary><remarks>DB Type bit.</remarks>
        public bool FUsageChanged {get {return _fUsageChanged;} set {_fUsageChanged = value;}}
        
        bool _fReadChanged;
        /// <summary>when set, higher cache cleans do not re-query LiveReadOKUsages</summary><remarks>DB Type bit.</remarks>
        public bool FReadChanged {get {return _fReadChanged;} set {_fReadChanged = value;}}
        
        bool _fWriteChanged;
        /// <summary>when set, higher cache cleans do not re-query LiveWriteOKUsages</summary><remarks>DB Type bit.</remarks>
        public bool FWriteChanged {get {return _fWriteChanged;} set {_fWriteChanged = value;}}
        
        bool _fAdminChanged;
        /// <summary>when set, higher cache cleans do not re-query LiveAccessUsages</summary><remarks>DB Type bit.</remarks>
        public bool FAdminChanged {get {return _fAdminChanged;} set {_fAdminChanged = value;}}
        
        bool _fPersonScopeChanged;
        /// <summary>when set, higher cache cleans do not re-query ComputedPersons</summary><remarks>DB Type bit.</remarks>
        public bool FPersonScopeChanged {get {return _fPersonScopeChanged;} set {_fPersonScopeChanged = value;}}
        
        bool _fAcl;
        /// <summary>does this rule stipulate security instead of policy</summary><remarks>DB Type bit.</remarks>
        public bool FAcl {get {return _fAcl;} set {_fAcl = value;}}
        
        /// <summary>
        /// Holds the value only while _lastSyncUTCNull is false; while the flag is true this field
        /// is ignored and the getter refuses to read it.
        /// </summary>
        private DateTime _lastSyncUTC;
        /// <summary>
        /// Starts true, so a freshly built row reports LastSyncUTC as unset until something assigns
        /// it. This mirrors a nullable datetime column without using a nullable type.
        /// </summary>
        private bool _lastSyncUTCNull = true;
        /// <summary>When this rule was updated and got a new seqID.</summary><remarks>DB Type datetime.</remarks>
        public DateTime LastSyncUTC {
            // Reading while unset throws InvalidOperationException instead of returning
            // DateTime.MinValue, so callers must check IsLastSyncUTCNull first. ToString does
            // exactly that.
            get {
                if ( IsLastSyncUTCNull ) {
                    throw new InvalidOperationException("Cannot get value because it is DBNull.");
                }
                return this._lastSyncUTC;
            }
            // Assigning any value, including DateTime.MinValue, marks the value as present; the
            // only way back to unset is IsLastSyncUTCNull = true.
            set {
                this._lastSyncUTCNull = false;
                this._lastSyncUTC = value;
            }
        }
        
        /// <summary>
        /// Setting this to true makes the row unset again without clearing the stored date; setting
        /// it to false makes whatever date is stored readable, which is default(DateTime) if none
        /// was ever assigned.
        /// </summary>
        public bool IsLastSyncUTCNull {
            get {
                return this._lastSyncUTCNull;
            }
            set {
                this._lastSyncUTCNull = value;
            }
        }
        
        /// <summary>
        /// Same pattern as _lastSyncUTC: meaningful only while _seqIdNull is false.
        /// </summary>
        private int _seqId;
        /// <summary>
        /// Starts true, so a new row has no SeqId and reading it throws until it is assigned.
        /// </summary>
        private bool _seqIdNull = true;
        /// <summary>in the same row format as Fields table, to track outside changes to a seq id.</summary><remarks>DB Type int.</remarks>
        public int SeqId {
            // Throws while unset rather than returning 0, so an unset sequence id cannot be
            // mistaken for a real id of zero.
            get {
                if ( IsSeqIdNull ) {
                    throw new InvalidOperationException("Cannot get value because it is DBNull.");
                }
                return this._seqId;
            }
            // Any assignment, zero included, marks the value as present.
            set {
                this._seqIdNull = false;
                this._seqId = value;
            }
        }
        
        /// <summary>
        /// Setting true hides the stored number again; setting false exposes the stored number,
        /// which is 0 if none was ever assigned.
        /// </summary>
        public bool IsSeqIdNull {
            get {
                return this._seqIdNull;
            }
            set {
                this._seqIdNull = value;
            }
        }
        
        /// <summary>
        /// Builds one line of "  Name=value" pairs headed by the runtime type name, for
        /// diagnostics. Every property is listed in declaration order, so a property added to the
        /// class must be appended here by hand or it will be missing from the output.
        /// </summary>
        public override string ToString() {
            // GetType().Name gives the subclass name, so a RulesRow prints as "RulesRow:" rather
            // than the base class name.
            System.Text.StringBuilder __sb = new StringBuilder(GetType().Name);
            __sb.Append(':');
            __sb.Append("  ID=");__sb.Append(ID);
            __sb.Append("  FEditable=");__sb.Append(FEditable);
            __sb.Append("  FSemiEditable=");__sb.Append(FSemiEditable);
            __sb.Append("  RootTreeID=");__sb.Append(RootTreeID);
            __sb.Append("  SystemAreaId=");__sb.Append(SystemAreaId);
            // A null string appends nothing, so a null AreaIDstr and an empty one print the same.
            __sb.Append("  AreaIDstr=");__sb.Append(AreaIDstr);
            __sb.Append("  ProjectID=");__sb.Append(ProjectID);
            __sb.Append("  FFlowDownTree=");__sb.Append(FFlowDownTree);
            __sb.Append("  FFlowAroundTree=");__sb.Append(FFlowAroundTree);
            __sb.Append("  PersonID=");__sb.Append(PersonID);
            __sb.Append("  FInversePersonID=");__sb.Append(FInversePersonID);
            __sb.Append("  Fld1ID=");__sb.Append(Fld1ID);
            __sb.Append("  Fld1IsConstID=");__sb.Append(Fld1IsConstID);
            __sb.Append("  Fld1WasConstID=");__sb.Append(Fld1WasConstID);
            __sb.Append("  Fld2ID=");__sb.Append(Fld2ID);
            __sb.Append("  Fld2IsConstID=");__sb.Append(Fld2IsConstID);
            __sb.Append("  Fld2WasConstID=");__sb.Append(Fld2WasConstID);
            __sb.Append("  Fld3ID=");__sb.Append(Fld3ID);
            __sb.Append("  Fld3IsConstID=");__sb.Append(Fld3IsConstID);
            __sb.Append("  Fld3WasConstID=");__sb.Append(Fld3WasConstID);
            __sb.Append("  Fld4ID=");__sb.Append(Fld4ID);
            __sb.Append("  Fld4IsConstID=");__sb.Append(Fld4IsConstID);
            __sb.Append("  Fld4WasConstID=");__sb.Append(Fld4WasConstID);
            __sb.Append("  ObjectTypeScopeID=");__sb.Append(ObjectTypeScopeID);
            __sb.Append("  FUnless=");__sb.Append(FUnless);
            __sb.Append("  FReverse=");__sb.Append(FReverse);
            __sb.Append("  IfFldID=");__sb.Append(IfFldID);
            __sb.Append("  IfFldIDstr=");__sb.Append(IfFldIDstr);
            __sb.Append("  FIfNot=");__sb.Append(FIfNot);
            __sb.Append("  IfConstID=");__sb.Append(IfConstID);
            __sb.Append("  IfConstIDstr=");__sb.Append(IfConstIDstr);
            __sb.Append("  If2FldID=");__sb.Append(If2FldID);
            __sb.Append("  If2FldIDstr=");__sb.Append(If2FldIDstr);
            __sb.Append("  FIf2Not=");__sb.Append(FIf2Not);
            __sb.Append("  If2ConstID=");__sb.Append(If2ConstID);
            __sb.Append("  If2ConstIDstr=");__sb.Append(If2ConstIDstr);
            __sb.Append("  ThenFldID=");__sb.Append(ThenFldID);
            __sb.Append("  ThenFldIDstr=");__sb.Append(ThenFldIDstr);
            __sb.Append("  FThenNot=");__sb.Append(FThenNot);
            __sb.Append("  FThenImplicitEmpty=");__sb.Append(FThenImplicitEmpty);
            __sb.Append("  FThenImplicitUnchanged=");__sb.Append(FThenImplicitUnchanged);
            __sb.Append("  FThenLike=");__sb.Append(FThenLike);
            __sb.Append("  FThenInterior=");__sb.Append(FThenInterior);
            __sb.Append("  FThenLeaf=");__sb.Append(FThenLeaf);
            __sb.Append("  FThenOneLevel=");__sb.Append(FThenOneLevel);
            __sb.Append("  FThenTwoPlus=");__sb.Append(FThenTwoPlus);
            __sb.Append("  ThenConstID=");__sb.Append(ThenConstID);
            __sb.Append("  ThenConstIDstr=");__sb.Append(ThenConstIDstr);
            __sb.Append("  FThenConstLargeText=");__sb.Append(FThenConstLargeText);
            __sb.Append("  ChangerID=");__sb.Append(ChangerID);
            // Formatted with the current culture's date format, so the text differs between
            // machines.
            __sb.Append("  ChangeDate=");__sb.Append(ChangeDate);
            __sb.Append("  FUsageChanged=");__sb.Append(FUsageChanged);
            __sb.Append("  FReadChanged=");__sb.Append(FReadChanged);
            __sb.Append("  FWriteChanged=");__sb.Append(FWriteChanged);
            __sb.Append("  FAdminChanged=");__sb.Append(FAdminChanged);
            __sb.Append("  FPersonScopeChanged=");__sb.Append(FPersonScopeChanged);
            __sb.Append("  FAcl=");__sb.Append(FAcl);
            // The unset check must come before the getter, because the getter throws while unset.
            // The cast to object lets both branches of the conditional share one type.
            __sb.Append("  LastSyncUTC=");__sb.Append(IsLastSyncUTCNull ? "<NULL>" : (object)LastSyncUTC);
            // Same guard as LastSyncUTC; an unset SeqId prints "<NULL>" and never throws.
            __sb.Append("  SeqId=");__sb.Append(IsSeqIdNull ? "<NULL>" : (object)SeqId);
            return __sb.ToString();
        }
    }
    #endregion BaseClass
    
    #region DerivedClasses
    /// <summary>
    /// Empty subclass that code is meant to use instead of the abstract base; it carries the
    /// Serializable attribute, as the base does.
    /// </summary>
    [Serializable()]
	public class RulesRow : RulesRow_Base {
    } // end class RulesRow
    #endregion DerivedClasses
}
