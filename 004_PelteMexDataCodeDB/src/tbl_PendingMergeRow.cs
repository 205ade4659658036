using System;
using System.Data.Common;

namespace PelteMex.Data.CodeDB
{
    #region tbl_PendingMergeRow_Base Class
    /// <summary>
    /// This is the abstract base class for all Data Transport tbl_PendingMergeRow classes.
    /// </summary>
    [Serializable()]
    public abstract class
        tbl_PendingMergeRow_Base
    {
        /// <summary>
        /// All fields are value-typed ints, so a new row holds zeros until set. There is no null
        /// state to tell an unset field from a zero.
        /// </summary>
        private int _workspaceId;
        private int _parentItemId;
        private int _targetItemId;
        private int _sourceItemId;
        private int _sourceVersionFrom;
        private int _sourceVersionTo;
        private int _howMerged;
        private int _targetDeltaCommand;

        /// <summary>
        /// Initializes a new instance of the tbl_PendingMergeRow_Base class.
        /// </summary>
        public
            tbl_PendingMergeRow_Base
            (
            )
        {
        }

        /// <summary>
        /// Gets or sets the WorkspaceId property.
        /// </summary>
        public
            int
            WorkspaceId
        {
            get { return _workspaceId; }
            set { _workspaceId = value; }
        }

        /// <summary>
        /// Gets or sets the ParentItemId property.
        /// </summary>
        public
            int
            ParentItemId
        {
            get { return _parentItemId; }
            set { _parentItemId = value; }
        }

        /// <summary>
        /// Gets or sets the TargetItemId property.
        /// </summary>
        public
            int
            TargetItemId
        {
            get { return _targetItemId; }
            set { _targetItemId = value; }
        }

        /// <summary>
        /// Gets or sets the SourceItemId property.
        /// </summary>
        public
            int
            SourceItemId
        {
            get { return _sourceItemId; }
            set { _sourceItemId = value; }
        }

        /// <summary>
        /// Gets or sets the SourceVersionFrom property.
        /// </summary>
        public
            int
            SourceVersionFrom
        {
            get { return _sourceVersionFrom; }
            set { _sourceVersionFrom = value; }
        }

        /// <summary>
        /// Gets or sets the SourceVersionTo property.
        /// </summary>
        public
            int
            SourceVersionTo
        {
            get { return _sourceVersionTo; }
            set { _sourceVersionTo = value; }
        }

        /// <summary>
        /// Gets or sets the HowMerged property.
        /// </summary>
        public
            int
            HowMerged
        {
            get { return _howMerged; }
            set { _howMerged = value; }
        }

        /// <summary>
        /// Gets or sets the TargetDeltaCommand property.
        /// </summary>
        public
            int
            TargetDeltaCommand
        {
            get { return _targetDeltaCommand; }
            set { _targetDeltaCommand = value; }
        }
        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string representation of this instance.</returns>
        public override
            string
            ToString
            (
            )
        {
            // The output starts with the runtime type name, so subclasses show their own name.
            // Example: "tbl_PendingMergeRow:  WorkspaceId=3  ParentItemId=0 ..." with two spaces
            // before each field.
            System.Text.StringBuilder dataString = new System.Text.StringBuilder (
                this.GetType().Name);
            dataString.Append (':');
            // Fields are written in declaration order with the property names as labels, so
            // renaming a property changes the output.
            dataString.Append ("  WorkspaceId=" + WorkspaceId);
            dataString.Append ("  ParentItemId=" + ParentItemId);
            dataString.Append ("  TargetItemId=" + TargetItemId);
            dataString.Append ("  SourceItemId=" + SourceItemId);
            dataString.Append ("  SourceVersionFrom=" + SourceVersionFrom);
            dataString.Append ("  SourceVersionTo=" + SourceVersionTo);
            dataString.Append ("  HowMerged=" + HowMerged);
            dataString.Append ("  TargetDeltaCommand=" + TargetDeltaCommand);
            return dataString.ToString();
        }
    }
    #endregion
    #region tbl_PendingMergeRow Class
    /// <summary>
    /// This is the strongly-typed Data Transport tbl_PendingMergeRow class.
    /// </summary>
    [Serializable()]
    public class
        tbl_PendingMergeRow
        : tbl_PendingMergeRow_Base
    {
    }
    #endregion
} // End namespace
