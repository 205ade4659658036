using System;
using System.Data;
using System.Data.Common;

namespace PelteMex.Data.ManagementDB
{
	/// <summary>
	/// Provides methods (<see cref="Event_TypeCollection_Base.Save" />,
	/// <see cref="Event_TypeCollection_Base.Insert" />,
	/// <see cref="Event_TypeCollection_Base.Update(DataTable)" />,
	/// <see cref="Event_TypeCollection_Base.Update(Event_TypeRow)" />,
	/// <see cref="Event_TypeCollection_Base.Delete(Event_TypeRow)" />,
	/// <see cref="Event_TypeCollection_Base.DeleteByPrimaryKey" />,
	/// <see cref="Event_TypeCollection_Base.Delete(String)" />,
	/// <see cref="Event_TypeCollection_Base.DeleteAll" />,
	/// <see cref="Event_TypeCollection_Base.GetAsArray(string, string)" />,
	/// <see cref="Event_TypeCollection_Base.GetAsDataTable(string, string)" />,
	/// <see cref="Event_TypeCollection_Base.GetAsArray(string, string, int, int, ref int)" />,
	/// <see cref="Event_TypeCollection_Base.GetAsDataTable(string, string, int, int, ref int)" />,
	/// <see cref="Event_TypeCollection_Base.GetByPrimaryKey" />,
	/// <see cref="Event_TypeCollection_Base.GetAll" />, and
	/// <see cref="Event_TypeCollection_Base.GetAllAsDataTable" />
	/// methods that can be used to insert, update, save, delete and get
	/// information from the database.
	/// </summary>
	public class Event_TypeCollection : Event_TypeCollection_Base
	{
		/// <summary>
		/// The internal constructor means instances can only be created inside this assembly, where
		/// they are bound to a TFSDB wrapper. All behaviour comes from Event_TypeCollection_Base,
		/// whose virtual members this class is free to override.
		/// </summary>
		internal Event_TypeCollection(TFSDB db) : base(db) { }
	}
}
