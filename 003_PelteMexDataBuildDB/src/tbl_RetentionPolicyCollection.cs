namespace PelteMex.Data.BuildDB
{
	using System.Data.SqlClient;
	using System.Data.SqlTypes;

	/// <summary>
	/// A strongly-typed collection of <see cref="tbl_RetentionPolicyRow"/> objects.
	/// </summary>
	public class tbl_RetentionPolicyCollection : tbl_RetentionPolicyCollection_Base
	{
		/// <summary>
		/// Internal constructor, so instances are created inside this assembly.
		/// </summary>
		internal tbl_RetentionPolicyCollection( TfsBuild db ) : base(db)
		{
		}
	}
}
