/*
 * Service_Interfaces collection that only this assembly can construct; all database access is
 * inherited from Service_InterfacesCollection_Base.
 */
using System.Data.SqlClient;

namespace PelteMex.Data.ManagementDB
{
    public class Service_InterfacesCollection : Service_InterfacesCollection_Base
    {
        internal Service_InterfacesCollection(TFSDB db) : base(db)
        {
        }
    }
}
