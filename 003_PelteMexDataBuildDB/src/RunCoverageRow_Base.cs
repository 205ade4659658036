// Description             : This file represents an entity in the BuildDB database and maps the RunCoverage table.

using System;

namespace PelteMex.Data.BuildDB
{
    /// <summary>
    /// The derived RunCoverageRow is also marked serializable, and runtime serialization of that
    /// subclass needs this base to be marked too, or the private fields below cannot be written.
    /// </summary>
    [Serializable]
    public abstract class RunCoverageRow_Base
    {
        #region Private Members

        /// <summary>
        /// Until a setter runs, each field keeps its language default: Guid.Empty for the two Guid
        /// fields, null for the name, zero for the counts and false for the flag.
        /// </summary>
        private Guid _AssemblySignature;
        private Guid _RunId;
        private string _AssemblyName;
        /// <summary>
        /// The count fields accept any int, including negative values; no property here checks
        /// ranges or totals.
        /// </summary>
        private int _LinesCovered;
        private int _LinesPartiallyCovered;
        private int _LinesNotCovered;
        private int _BlocksCovered;
        private int _BlocksNotCovered;
        private bool _WhUploadComplete;
        #endregion

        /// <summary>
        /// Every field stays at its default after construction, so callers must assign each
        /// property they need.
        /// </summary>
        public RunCoverageRow_Base()
        {
        }

        #region Public Properties
        public Guid AssemblySignature
        {
            get { return _AssemblySignature; }
            set { _AssemblySignature = value; }
        }
        public Guid RunId
        {
            get { return _RunId; }
            set { _RunId = value; }
        }
        public string AssemblyName
        {
            get { return _AssemblyName; }
            set { _AssemblyName = value; }
        }
        public int LinesCovered
        {
            get { return _LinesCovered; }
            set { _LinesCovered = value; }
        }
        public int LinesPartiallyCovered
        {
            get { return _LinesPartiallyCovered; }
            set { _LinesPartiallyCovered = value; }
        }
        public int LinesNotCovered
        {
            get { return _LinesNotCovered; }
            set { _LinesNotCovered = value; }
        }
        public int BlocksCovered
        {
            get { return _BlocksCovered; }
            set { _BlocksCovered = value; }
        }
        public int BlocksNotCovered
        {
            get { return _BlocksNotCovered; }
            set { _BlocksNotCovered = value; }
        }
        public bool WhUploadComplete
        {
            get { return _WhUploadComplete; }
            set { _WhUploadComplete = value; }
        }
        #endregion		
    }
}
