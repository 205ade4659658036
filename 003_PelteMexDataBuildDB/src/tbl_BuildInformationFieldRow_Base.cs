using System;
namespace PelteMex.Data.BuildDB
{
	/// <summary>
	/// Strongly-typed collection for the tbl_BuildInformationFieldRow class.
	/// </summary>
	[Serializable]
	public abstract class tbl_BuildInformationFieldRow_Base
	{
		/// <summary>
		/// Plain storage with no checks; FieldName and FieldValue may be null, and NodeId reads 0
		/// until assigned.
		/// </summary>
		private int _NodeId;
		private string _FieldName;
		private string _FieldValue;
		
		/// <summary>
		/// Constructs a new instance of the <see cref="tbl_BuildInformationFieldRow_Base"/> class.
		/// </summary>
		public tbl_BuildInformationFieldRow_Base()
		{
		}

		
		
		/// <summary>
		/// Gets or sets the value for NodeId.
		/// </summary>
		public int NodeId
		{
			get { return _NodeId; }
			
			set { _NodeId = value; }
		}
		
		/// <summary>
		/// Gets or sets the value for FieldName.
		/// </summary>
		public string FieldName
		{
			get { return _FieldName; }
			
			set { _FieldName = value; }
		}
		
		/// <summary>
		/// Gets or sets the value for FieldValue.
		/// </summary>
		public string FieldValue
		{
			get { return _FieldValue; }
			
			set { _FieldValue = value; }
		}
		

		
	}
}
