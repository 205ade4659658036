/*
 * Holds one project's id, name, state and last-update time, and tracks whether any of them has
 * changed. Every property setter goes through setField, which assigns the value and raises the
 * dirty flag only when the new value differs from the stored one. The four-argument constructor
 * writes the fields directly, so an object built by it starts with IsDirty false.
 */
using System;

namespace PelteMex.Data.IntegrationDB
{
    [Serializable]
    public class ProjectInfo
    {
        //--------------------
        // Private instance variables.
        //--------------------
        private bool isDirty;
        private Guid projid;
        private string name;
        private string state;
        private DateTime moddate;
        
        // Internal Project Id generated from the Tfs Sql Server
        public Guid ProjectId
        {
            get 
            {   
                return projid;
            }
            set
            {
                setField(ref projid, value);
            }
        }

        // Project Name
        public string ProjectName
        {
            get
            {
                return name;
            }
            set
            {
                setField(ref name, value);
            }
        }

        // Project State
        public string ProjectState
        {
            get
            {
                return state;
            }
            set
            {
                setField(ref state, value);
            }
        }

        // Datetime Stamp for the Last update
        public DateTime LastUpdate
        {
            get
            {
                return moddate;
            }
            set
            {
                setField(ref moddate, value);
            }
        }

        public bool IsDirty
        {
            get
            {
                return isDirty;
            }
        }

        //-------------------- 
        // Constructors
        //-------------------- 
        public ProjectInfo()
        { }

        // Constructs a new project info from its field values
        public ProjectInfo(Guid projid, string name, string state, DateTime moddate)
        {
            this.projid = projid;
            this.name = name;
            this.state = state;
            this.moddate = moddate;
        }

        //--------------------
        //For internal use only
        //--------------------
        private void setField(ref string field, string value)
        {
            // String != compares contents, not references, so assigning "Alpha" over an equal
            // "Alpha" built elsewhere leaves the object clean.
            if(field != value)
            {
                field = value;
                isDirty = true;
            }
        }

        /// <summary>
        /// Serves the Guid and DateTime properties; Equals compares values, so reassigning the same
        /// timestamp does not mark the object dirty.
        /// </summary>
        private void setField<T>(ref T field, T value)
        {
            if(!field.Equals(value))
            {
                field = value;
                isDirty = true;
            }
        }
    }
}
