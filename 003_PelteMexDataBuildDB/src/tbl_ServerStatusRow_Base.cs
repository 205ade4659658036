using System;
using System.Data.SqlClient;


namespace PelteMex.Data.BuildDB
{
	/// <summary>
	/// Base class for <see cref="tbl_ServerStatusRow_Base"/>.
	/// </summary>
	[Serializable]
	public abstract class tbl_ServerStatusRow_Base
	{
		/// <summary>
		/// Both counters default to 0 when a row is created without values.
		/// </summary>
		private int _LastBuildUploaded;
		private int _LastBuildProcessed;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public tbl_ServerStatusRow_Base()
		{
		}


		/// <summary>
		/// LastBuildUploaded.
		/// </summary>
		public int LastBuildUploaded 
		{
			get {return _LastBuildUploaded;}
			set {_LastBuildUploaded = value;}
		}
		
		/// <summary>
		/// LastBuildProcessed.
		/// </summary>
		public int LastBuildProcessed 
		{
			get {return _LastBuildProcessed;}
			set {_LastBuildProcessed = value;}
		}
	}
}
