using System;

namespace PelteMex.Data.BuildDB
{
	/// <summary>
	/// Base class for <see cref="tbl_BuildInformationTypeRow_Base"/>.
	/// </summary>
	[Serializable]
	public abstract class tbl_BuildInformationTypeRow_Base
	{
		/// <summary>
		/// NodeType defaults to 0 and TypeName to null on a new row.
		/// </summary>
		private int _NodeType;
		private string _TypeName;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public tbl_BuildInformationTypeRow_Base()
		{
		}


		/// <summary>
		/// NodeType.
		/// </summary>
		public int NodeType 
		{
			get {return _NodeType;}
			set {_NodeType = value;}
		}
		
		/// <summary>
		/// TypeName.
		/// </summary>
		public string TypeName 
		{
			get {return _TypeName;}
			set {_TypeName = value;}
		}
	}
}
