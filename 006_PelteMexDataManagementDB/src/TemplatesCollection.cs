/*
 * Templates collection over a TFSDB that only this assembly can construct; all behavior is
 * inherited from TemplatesCollection_Base.
 */
using System.Data.SqlClient;

namespace PelteMex.Data.ManagementDB
{
    public class TemplatesCollection : TemplatesCollection_Base
    {
        internal TemplatesCollection(TFSDB db) : base(db)
        {
        }
    }
}
