using System;

namespace PelteMex.Data.BuildDB
{
	/// <summary>
	/// Base class for tbl_BuildQueueRow.
	/// </summary>
	[Serializable]
	public abstract class tbl_BuildQueueRow_Base
	{
		//Field containers
		private int 		_QueueId;
		/// <summary>
		/// The value fields default to 0 and the string fields to null until they are set; nothing
		/// here checks or limits them.
		/// </summary>
		private int 		_AgentId;
		private int 		_DefinitionId;
		/// <summary>
		/// QueueTime starts as DateTime.MinValue; a row that is never filled keeps that value.
		/// </summary>
		private DateTime	_QueueTime;
		private int 		_Priority;
		/// <summary>
		/// Status and GetOption hold raw integers; no set of allowed values is enforced here.
		/// </summary>
		private int 		_Status;
		private int 		_GetOption;
		/// <summary>
		/// String fields may stay null, and readers of this type must allow for that.
		/// </summary>
		private string 		_CustomGetVersion;
		private string 		_DropLocation;
		private string 		_RequestedFor;
		private string 		_RequestedBy;
		private string 		_CommandLine;
		private int 		_BuildId;
		
		/// <summary>
		/// Constructs a new tbl_BuildQueueRow row.
		/// </summary>
		public tbl_BuildQueueRow_Base()
		{
		}

		#region --- Properties ---

		/// <summary>
		/// Gets or sets the value of the QueueId column.
		/// </summary>
		public int QueueId
		{
			get
			{
				return _QueueId;
			}
			set
			{
				_QueueId = value;
			}
		}
		/// <summary>
		/// Gets or sets the value of the AgentId column.
		/// </summary>
		public int AgentId
		{
			get
			{
				return _AgentId;
			}
			set
			{
				_AgentId = value;
			}
		}
		/// <summary>
		/// Gets or sets the value of the DefinitionId column.
		/// </summary>
		public int DefinitionId
		{
			get
			{
				return _DefinitionId;
			}
			set
			{
				_DefinitionId = value;
			}
		}
		/// <summary>
		/// Gets or sets the value of the QueueTime column.
		/// </summary>
		public DateTime QueueTime
		{
			get
			{
				return _QueueTime;
			}
			set
			{
				_QueueTime = value;
			}
		}
		/// <summary>
		/// Gets or sets the value of the Priority column.
		/// </summary>
		public int Priority
		{
			get
			{
				return _Priority;
			}
			set
			{
				_Priority = value;
			}
		}
		/// <summary>
		/// Gets or sets the value of the Status column.
		/// </summary>
		public int Status
		{
			get
			{
				return _Status;
			}
			set
			{
				_Status = value;
			}
		}
		/// <summary>
		/// Gets or sets the value of the GetOption column.
		/// </summary>
		public int GetOption
		{
			get
			{
				return _GetOption;
			}
			set
			{
				_GetOption = value;
			}
		}
		/// <summary>
		/// Gets or sets the value of the CustomGetVersion column.
		/// </summary>
		public string CustomGetVersion
		{
			get
			{
				return _CustomGetVersion;
			}
			set
			{
				_CustomGetVersion = value;
			}
		}
		/// <summary>
		/// Gets or sets the value of the DropLocation column.
		/// </summary>
		public string DropLocation
		{
			get
			{
				return _DropLocation;
			}
			set
			{
				_DropLocation = value;
			}
		}
		/// <summary>
		/// Gets or sets the value of the RequestedFor column.
		/// </summary>
		public string RequestedFor
		{
			get
			{
				return _RequestedFor;
			}
			set
			{
				_RequestedFor = value;
			}
		}
		/// <summary>
		/// Gets or sets the value of the RequestedBy column.
		/// </summary>
		public string RequestedBy
		{
			get
			{
				return _RequestedBy;
			}
			set
			{
				_RequestedBy = value;
			}
		}
		/// <summary>
		/// Gets or sets the value of the CommandLine column.
		/// </summary>
		public string CommandLine
		{
			get
			{
				return _CommandLine;
			}
			set
			{
				_CommandLine = value;
			}
		}
		/// <summary>
		/// Gets or sets the value of the BuildId column.
		/// </summary>
		public int BuildId
		{
			get
			{
				return _BuildId;
			}
			set
			{
				_BuildId = value;
			}
		}
		#endregion
	}
}
