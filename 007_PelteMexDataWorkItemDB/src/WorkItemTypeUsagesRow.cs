/*
 * An empty, serializable subclass that adds nothing to WorkItemTypeUsagesRow_Base.
 */
namespace PelteMex.Data.WorkItemDB {
    using System;



    #region DerivedClasses
    /// <summary>
    /// Serializable is not inherited, so each subclass must repeat it.
    /// </summary>
    [Serializable()]
	public class WorkItemTypeUsagesRow : WorkItemTypeUsagesRow_Base {
    } // end class WorkItemTypeUsagesRow
    #endregion DerivedClasses
}
