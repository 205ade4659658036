namespace PelteMex.Data.BuildDB
{
	using System.Data.SqlClient;
	using System.Data.SqlTypes;

	/// <summary>
	/// A strongly-typed collection of <see cref="tbl_BuildDefinitionRow"/> objects.
	/// </summary>
	public class tbl_BuildDefinitionCollection : tbl_BuildDefinitionCollection_Base
	{
		/// <summary>
		/// Internal constructor, so instances are created inside this assembly.
		/// </summary>
		internal tbl_BuildDefinitionCollection( TfsBuild db ) : base(db)
		{
		}
	}
}
