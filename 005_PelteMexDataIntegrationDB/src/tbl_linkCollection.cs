namespace PelteMex.Data.IntegrationDB
{
	/// <summary>
	/// An object representation of the 'tbl_link' table.<br />
	/// </summary>
	public class tbl_linkCollection : tbl_linkCollection_Base
	{
		/// <summary>
		/// Constructs a new instance.
		/// </summary>
		internal tbl_linkCollection(TfsIntegration db) : base(db)
		{
		}
	}
}
