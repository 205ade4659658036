/*
 * Concrete conflict collection; its assembly-only constructor hands the database to its base
 * class.
 */
namespace PelteMex.Data.CodeDB {
    public class tbl_ConflictCollection : tbl_ConflictCollection_Base {
        internal tbl_ConflictCollection(TfsVersionControl db) : base(db) {}
		}
    }
