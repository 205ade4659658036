using System;
namespace PelteMex.Data.BuildDB
{
	/// <summary>
	/// Serializable subclass used as the concrete type. It must stay serializable alongside its
	/// base class.
	/// </summary>
	[Serializable()]
	public class PlatformsFlavorsRow : PlatformsFlavorsRow_Base
	{
	
		// This code-file is included to faciliate any customization needed. Remember to also include it in the custom DTO-class, as the DTO inherits PlatformsFlavorsRow_Base.
	}
} // End namespace
