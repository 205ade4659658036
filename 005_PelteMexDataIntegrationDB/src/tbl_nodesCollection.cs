namespace PelteMex.Data.IntegrationDB
{
	/// <summary>
	/// Provides a strong-typed collection of <see cref="tbl_nodesRow"/> objects.
	/// </summary>
	public class tbl_nodesCollection : tbl_nodesCollection_Base
	{
		/// <summary>
		/// The constructor is internal, so instances are created only inside this assembly.
		/// </summary>
		internal tbl_nodesCollection(TfsIntegration db) : base(db)
		{
		}
	}
}
