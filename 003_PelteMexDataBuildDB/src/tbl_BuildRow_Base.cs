using System;
namespace PelteMex.Data.BuildDB
{
	/// <summary>
	/// Strongly-typed collection for the tbl_BuildRow class.
	/// </summary>
	[Serializable]
	public abstract class tbl_BuildRow_Base
	{
		/// <summary>
		/// Plain storage with no validation: every setter keeps the value as given, and no field is
		/// checked against another.
		/// </summary>
		private int _BuildId;
		private int _DefinitionId;
		private string _BuildNumber;
		/// <summary>
		/// DateTime is a value type, so an unset StartTime, FinishTime or LastChangedOn reads as
		/// DateTime.MinValue, never null. Nothing here requires FinishTime to follow StartTime.
		/// </summary>
		private System.DateTime _StartTime;
		private System.DateTime _FinishTime;
		/// <summary>
		/// AgentId and QualityId are plain ints that read 0 until set; no link to other rows is
		/// checked here.
		/// </summary>
		private int _AgentId;
		private string _ConfigurationFolderUri;
		private string _SourceGetVersion;
		private string _DropLocation;
		private string _LogLocation;
		private int _QualityId;
		/// <summary>
		/// BuildStatus, CompilationStatus and TestStatus are raw ints with no range check, so any
		/// value is stored.
		/// </summary>
		private int _BuildStatus;
		private int _CompilationStatus;
		private int _TestStatus;
		/// <summary>
		/// String fields may be null or empty; nothing here trims or checks them.
		/// </summary>
		private string _RequestedFor;
		private string _RequestedBy;
		private System.DateTime _LastChangedOn;
		private string _LastChangedBy;
		private string _LabelName;
		private string _CommandLine;
		/// <summary>
		/// KeepForever starts false until set.
		/// </summary>
		private bool _KeepForever;
		private string _BuildUri;
		
		/// <summary>
		/// Constructs a new instance of the <see cref="tbl_BuildRow_Base"/> class.
		/// </summary>
		public tbl_BuildRow_Base()
		{
		}

		
		
		/// <summary>
		/// Gets or sets the value for BuildId.
		/// </summary>
		public int BuildId
		{
			get { return _BuildId; }
			
			set { _BuildId = value; }
		}
		
		/// <summary>
		/// Gets or sets the value for DefinitionId.
		/// </summary>
		public int DefinitionId
		{
			get { return _DefinitionId; }
			
			set { _DefinitionId = value; }
		}
		
		/// <summary>
		/// Gets or sets the value for BuildNumber.
		/// </summary>
		public string BuildNumber
		{
			get { return _BuildNumber; }
			
			set { _BuildNumber = value; }
		}
		
		/// <summary>
		/// Gets or sets the value for StartTime.
		/// </summary>
		public System.DateTime StartTime
		{
			get { return _StartTime; }
			
			// The value is stored with whatever DateTimeKind it carries; no time zone conversion
			// is done.
			set { _StartTime = value; }
		}
		
		/// <summary>
		/// Gets or sets the value for FinishTime.
		/// </summary>
		public System.DateTime FinishTime
		{
			get { return _FinishTime; }
			
			set { _FinishTime = value; }
		}
		
		/// <summary>
		/// Gets or sets the value for AgentId.
		/// </summary>
		public int AgentId
		{
			get { return _AgentId; }
			
			set { _AgentId = value; }
		}
		
		/// <summary>
		/// Gets or sets the value for ConfigurationFolderUri.
		/// </summary>
		public string ConfigurationFolderUri
		{
			get { return _ConfigurationFolderUri; }
			
			set { _ConfigurationFolderUri = value; }
		}
		
		/// <summary>
		/// Gets or sets the value for SourceGetVersion.
		/// </summary>
		public string SourceGetVersion
		{
			get { return _SourceGetVersion; }
			
			set { _SourceGetVersion = value; }
		}
		
		/// <summary>
		/// Gets or sets the value for DropLocation.
		/// </summary>
		public string DropLocation
		{
			get { return _DropLocation; }
			
			set { _DropLocation = value; }
		}
		
		/// <summary>
		/// Gets or sets the value for LogLocation.
		/// </summary>
		public string LogLocation
		{
			get { return _LogLocation; }
			
			set { _LogLocation = value; }
		}
		
		/// <summary>
		/// Gets or sets the value for QualityId.
		/// </summary>
		public int QualityId
		{
			get { return _QualityId; }
			
			set { _QualityId = value; }
		}
		
		/// <summary>
		/// Gets or sets the value for BuildStatus.
		/// </summary>
		public int BuildStatus
		{
			get { return _BuildStatus; }
			
			set { _BuildStatus = value; }
		}
		
		/// <summary>
		/// Gets or sets the value for CompilationStatus.
		/// </summary>
		public int CompilationStatus
		{
			get { return _CompilationStatus; }
			
			set { _CompilationStatus = value; }
		}
		
		/// <summary>
		/// Gets or sets the value for TestStatus.
		/// </summary>
		public int TestStatus
		{
			get { return _TestStatus; }
			
			set { _TestStatus = value; }
		}
		
		/// <summary>
		/// Gets or sets the value for RequestedFor.
		/// </summary>
		public string RequestedFor
		{
			get { return _RequestedFor; }
			
			set { _RequestedFor = value; }
		}
		
		/// <summary>
		/// Gets or sets the value for RequestedBy.
		/// </summary>
		public string RequestedBy
		{
			get { return _RequestedBy; }
			
			set { _RequestedBy = value; }
		}
		
		/// <summary>
		/// Gets or sets the value for LastChangedOn.
		/// </summary>
		public System.DateTime LastChangedOn
		{
			get { return _LastChangedOn; }
			
			set { _LastChangedOn = value; }
		}
		
		/// <summary>
		/// Gets or sets the value for LastChangedBy.
		/// </summary>
		public string LastChangedBy
		{
			get { return _LastChangedBy; }
			
			set { _LastChangedBy = value; }
		}
		
		/// <summary>
		/// Gets or sets the value for LabelName.
		/// </summary>
		public string LabelName
		{
			get { return _LabelName; }
			
			set { _LabelName = value; }
		}
		
		/// <summary>
		/// Gets or sets the value for CommandLine.
		/// </summary>
		public string CommandLine
		{
			get { return _CommandLine; }
			
			set { _CommandLine = value; }
		}
		
		/// <summary>
		/// Gets or sets the value for KeepForever.
		/// </summary>
		public bool KeepForever
		{
			get { return _KeepForever; }
			
			set { _KeepForever = value; }
		}
		
		/// <summary>
		/// Gets or sets the value for BuildUri.
		/// </summary>
		public string BuildUri
		{
			get { return _BuildUri; }
			
			set { _BuildUri = value; }
		}
		

		

		
	}
}
