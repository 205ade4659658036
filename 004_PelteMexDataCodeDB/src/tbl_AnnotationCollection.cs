/*
 * Concrete annotation collection; its assembly-only constructor hands the database to its base
 * class.
 */
namespace PelteMex.Data.CodeDB
{
    public class tbl_AnnotationCollection : tbl_AnnotationCollection_Base
    {
        internal tbl_AnnotationCollection(TfsVersionControl db) : base(db) {}
	}
}
