namespace PelteMex.Data.IntegrationDB {
  /// <summary>
  /// The concrete collection class for the [tbl_security_acls] table.
  /// </summary>
  public class tbl_security_aclsCollection : tbl_security_aclsCollection_Base {
    /// <summary>
    /// Creates a new <see cref="tbl_security_aclsCollection"/> instance.
    /// </summary>
    /// <param name="db">The <see cref="TfsIntegration"/> implementation instance to use.</param>
    internal tbl_security_aclsCollection(global::PelteMex.Data.IntegrationDB.TfsIntegration db) : base(db) {
    }
  }
}
