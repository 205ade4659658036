/*
 * Wraps LinksCollection_Base; only code in this assembly can construct it.
 */
namespace PelteMex.Data.ManagementDB
{
	public class LinksCollection : LinksCollection_Base
	{
		
		internal LinksCollection(TFSDB db) : base(db) {
		}

	}

}
