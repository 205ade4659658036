namespace PelteMex.Data.IntegrationDB {
  /// <summary>
  /// The concrete collection class for the [tbl_security_identity_cache] table.
  /// </summary>
  public class tbl_security_identity_cacheCollection : tbl_security_identity_cacheCollection_Base {
    /// <summary>
    /// Creates a new <see cref="tbl_security_identity_cacheCollection"/> instance.
    /// </summary>
    /// <param name="db">The <see cref="TfsIntegration"/> implementation instance to use.</param>
    internal tbl_security_identity_cacheCollection(global::PelteMex.Data.IntegrationDB.TfsIntegration db) : base(db) {
    }
  }
}
