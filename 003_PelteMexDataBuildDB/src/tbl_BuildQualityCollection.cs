namespace PelteMex.Data.BuildDB {
    // ------------------------------------------------------------------------
    /// <summary>
    ///		Concrete table class for the
    ///		<see cref="tbl_BuildQuality">tbl_BuildQualityRow</see> entities.
    /// </summary>
    public class tbl_BuildQualityCollection : tbl_BuildQualityCollection_Base {
        #region Constructors
        /// <summary>
        /// Constructor out of the Repository class.
        /// </summary>
        /// <param name="db">The database.</param>
        internal tbl_BuildQualityCollection(TfsBuild db) : base(db) {
        }
        #endregion
    }
}
