/*
 * Serializable WorkItemTextDefinitions row type; every field, property and ToString comes from
 * WorkItemTextDefinitionsRow_Base.
 */
using System;

namespace PelteMex.Data.ManagementDB
{
    [Serializable]
    public class WorkItemTextDefinitionsRow : WorkItemTextDefinitionsRow_Base
    {
        public WorkItemTextDefinitionsRow() : base()
        {
        }
    }
}
