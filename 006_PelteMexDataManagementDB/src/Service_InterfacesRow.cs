namespace PelteMex.Data.ManagementDB
{
	using System;

	/// <summary>
	/// Instances of this class represents a single row
	/// in the Service_Interfaces database table.
	/// </summary>
	[Serializable()]
	public class Service_InterfacesRow : Service_InterfacesRow_Base
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public Service_InterfacesRow()
		{
		}
	}
}
