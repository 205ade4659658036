using System;

namespace PelteMex.Data.IntegrationDB
{
	/// <summary>
	/// Represents a record of the 'dbo.tbl_security_objects' table.
	/// </summary>
	[Serializable()]
	public class tbl_security_objectsRow : tbl_security_objectsRow_Base
	{
		#region Constructors

		/// <summary>
		/// This adds nothing to the base class and exists to hold extensions specific to the record
		/// type.
		/// </summary>
		public tbl_security_objectsRow()
		     : base()
		{
		}

		#endregion
	}
}
