namespace PelteMex.Data.BuildDB {
    // ------------------------------------------------------------------------
    /// <summary>
    ///		Concrete table class for the
    ///		<see cref="RunState">RunStateRow</see> entities.
    /// </summary>
    public class RunStateCollection : RunStateCollection_Base {
        #region Constructors
        /// <summary>
        /// Constructor out of the Repository class.
        /// </summary>
        /// <param name="db">The database.</param>
        internal RunStateCollection(TfsBuild db) : base(db) {
        }
        #endregion
    }
}
