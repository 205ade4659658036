namespace PelteMex.Data.IntegrationDB
{
	/// <summary>
	/// This type exposes methods and properties that allow you to perform
	/// CRUD (Create, Read, Update, Delete) operations on the <see cref="tbl_databaseCollection"/>
	/// class or the database table/view it represents.
	/// </summary>
	public class tbl_databaseCollection : tbl_databaseCollection_Base
	{

	#region Constructor

    /// <summary>
    /// Creates a new instance of the tbl_databaseCollection class.
    /// </summary>
    internal tbl_databaseCollection(TfsIntegration db) : base(db)
      {}

	#endregion Constructor
	}
}
