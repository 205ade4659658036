using System;

namespace PelteMex.Data.WorkItemDB
{
    /// <summary>
    /// Concrete data/record/DTO class that abstract the data from the base table RuleUsage.
    /// </summary>
    /// <remarks>This class can be serialized (e.g. to XML) because it has a default constructor.</remarks>
    [Serializable()]
    public class RuleUsagesRow : RuleUsagesRow_Base
    {
        /// <summary>
        /// A public parameterless constructor is required for XML serialization. All fields keep
        /// their defaults: zero, false and null arrays.
        /// </summary>
        public RuleUsagesRow()
            : base()
        {
        }
    } // end of class RuleUsagesRow

} // end of namespace PelteMex.Data.WorkItemDB
