using System;

namespace PelteMex.Data.ManagementDB
{

	/// <summary>
	/// Serializable so rows can be copied across boundaries.
	/// </summary>
	[Serializable]
	public class Event_TypeRow : Event_TypeRow_Base
	{
		
		public Event_TypeRow() {
		}
		
		
	}

}
