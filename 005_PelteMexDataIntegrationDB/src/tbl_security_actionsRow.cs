using System;

namespace PelteMex.Data.IntegrationDB
{
	/// <summary>
	/// This is a simple Data Transfer Object that holds a single row of the tbl_security_actions table.
	/// </summary>
	[Serializable()]
	public class tbl_security_actionsRow : tbl_security_actionsRow_Base
	{
		/// <summary>
		/// Concrete row type created by the collection class; members live in the base class.
		/// </summary>
		public tbl_security_actionsRow()
		{
		}
	}
}
