namespace PelteMex.Data.BuildDB {
    // ------------------------------------------------------------------------
    /// <summary>
    ///		Concrete table class for the
    ///		<see cref="tbl_BuildInformationType">tbl_BuildInformationTypeRow</see> entities.
    /// </summary>
    public class tbl_BuildInformationTypeCollection : tbl_BuildInformationTypeCollection_Base {
        #region Constructors
        /// <summary>
        /// Constructor out of the Repository class.
        /// </summary>
        /// <param name="db">The database.</param>
        internal tbl_BuildInformationTypeCollection(TfsBuild db) : base(db) {
        }
        #endregion
    }
}
