/*
 * Passes the database to its base type; the internal constructor means only this assembly can
 * create instances.
 */
#region


using PelteMex.Data.IntegrationDB;

#endregion

namespace PelteMex.Data.IntegrationDB
{
    public class tbl_security_actionsCollection : tbl_security_actionsCollection_Base
    {
        internal tbl_security_actionsCollection(TfsIntegration db) : base(db)
        {
        }
    }
}
