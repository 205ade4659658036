/*
 * Concrete Server_Status collection; only code in this assembly can construct it with a TFSDB.
 */
namespace PelteMex.Data.ManagementDB
{
  public class Server_StatusCollection : Server_StatusCollection_Base
  {
		internal Server_StatusCollection(TFSDB db) : base(db)
		{
		}
  }
}
