namespace PelteMex.Data.IntegrationDB
{
	/// <summary>
	/// Encapsulates access to the 'dbo.tbl_registration_extended_attributes' table.
	/// </summary>
	public class tbl_registration_extended_attributesCollection : tbl_registration_extended_attributesCollection_Base
	{
		/// <summary>
		/// Only code in the same assembly can create this; all table access comes from the base
		/// class.
		/// </summary>
		internal tbl_registration_extended_attributesCollection(TfsIntegration db)
			: base(db)
		{
		}
	}
}
