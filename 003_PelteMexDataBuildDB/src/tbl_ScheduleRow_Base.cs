using System;

namespace PelteMex.Data.BuildDB {
	#region tbl_ScheduleRow_Base
	/// <summary>
	/// Wraps all strongly typed properties of table &quot;Schedule&quot;.
	/// </summary>
	/// <remarks>
	/// This row type can be used as a data transfer object (DTO).
	/// <para>
	/// A type safe .NET representation of a row from the &quot;Schedule&quot; table.
	/// </para>
	/// </remarks>
	[Serializable]
	public abstract class tbl_ScheduleRow_Base {
		#region private data members
		/// <summary>
		/// This row type only holds values; nothing here checks ranges or links between fields, so
		/// any int is accepted.
		/// </summary>
		private int _DefinitionId;
		/// <summary>
		/// Stored as a plain int; the unit and range are whatever the Schedule table uses, and no
		/// conversion happens here.
		/// </summary>
		private int _ScheduleTime;
		/// <summary>
		/// Seven separate flags let a schedule run on any mix of days; all false means no day is
		/// set, and that is not rejected.
		/// </summary>
		private bool _Weekday1;
		private bool _Weekday2;
		private bool _Weekday3;
		private bool _Weekday4;
		private bool _Weekday5;
		private bool _Weekday6;
		private bool _Weekday7;
		#endregion
		/// <summary>
		/// Initializes a new instance of the <see cref="tbl_ScheduleRow_Base"/> class.
		/// </summary>
		public tbl_ScheduleRow_Base() {
		}
		/// <summary>
		/// Gets or sets the value of 'DefinitionId'. 
		/// </summary>
		/// <value>The 'DefinitionId'.</value>
		public int DefinitionId {
			get {
				return _DefinitionId;
			}
			set {
				_DefinitionId = value;
			}
		}
		/// <summary>
		/// Gets or sets the value of 'ScheduleTime'. 
		/// </summary>
		/// <value>The 'ScheduleTime'.</value>
		public int ScheduleTime {
			get {
				return _ScheduleTime;
			}
			set {
				_ScheduleTime = value;
			}
		}
		/// <summary>
		/// Gets or sets the value of 'Weekday1'. 
		/// </summary>
		/// <value>The 'Weekday1'.</value>
		public bool Weekday1 {
			get {
				return _Weekday1;
			}
			set {
				_Weekday1 = value;
			}
		}
		/// <summary>
		/// Gets or sets the value of 'Weekday2'. 
		/// </summary>
		/// <value>The 'Weekday2'.</value>
		public bool Weekday2 {
			get {
				return _Weekday2;
			}
			set {
				_Weekday2 = value;
			}
		}
		/// <summary>
		/// Gets or sets the value of 'Weekday3'. 
		/// </summary>
		/// <value>The 'Weekday3'.</value>
		public bool Weekday3 {
			get {
				return _Weekday3;
			}
			set {
				_Weekday3 = value;
			}
		}
		/// <summary>
		/// Gets or sets the value of 'Weekday4'. 
		/// </summary>
		/// <value>The 'Weekday4'.</value>
		public bool Weekday4 {
			get {
				return _Weekday4;
			}
			set {
				_Weekday4 = value;
			}
		}
		/// <summary>
		/// Gets or sets the value of 'Weekday5'. 
		/// </summary>
		/// <value>The 'Weekday5'.</value>
		public bool Weekday5 {
			get {
				return _Weekday5;
			}
			set {
				_Weekday5 = value;
			}
		}
		/// <summary>
		/// Gets or sets the value of 'Weekday6'. 
		/// </summary>
		/// <value>The 'Weekday6'.</value>
		public bool Weekday6 {
			get {
				return _Weekday6;
			}
			set {
				_Weekday6 = value;
			}
		}
		/// <summary>
		/// Gets or sets the value of 'Weekday7'. 
		/// </summary>
		/// <value>The 'Weekday7'.</value>
		public bool Weekday7 {
			get {
				return _Weekday7;
			}
			set {
				_Weekday7 = value;
			}
		}
	}
	#endregion
}
