/*
 * Holds one build definition's values as private fields behind get/set properties that store and
 * return values unchanged. The class is abstract and serializable, and tbl_BuildDefinitionRow is
 * the concrete subclass. Unset members keep their defaults: zero for ints, null for strings, false
 * for Enabled and DateTime.MinValue for LastSystemBuildStartTime.
 */
using System;

namespace PelteMex.Data.BuildDB
{
	/// <summary>
	/// Base class for <see cref="tbl_BuildDefinitionRow_Base"/>.
	/// </summary>
	[Serializable]
	public abstract class tbl_BuildDefinitionRow_Base
	{
		/// <summary>
		/// DefinitionId and GroupId are plain ints, and nothing here checks them for duplicates or
		/// links them to other rows.
		/// </summary>
		private int _DefinitionId;
		private int _GroupId;
		private string _DefinitionName;
		/// <summary>
		/// An int, not an agent object, so looking up the agent is left to callers.
		/// </summary>
		private int _DefaultBuildAgent;
		private string _DropLocation;
		private string _ConfigurationFolderUri;
		/// <summary>
		/// MaxTimeout and the two continuous-integration fields accept any int, including
		/// negatives, and no unit or range is enforced here.
		/// </summary>
		private int _MaxTimeout;
		private int _ContinuousIntegrationType;
		private int _ContinuousIntegrationQuietPeriod;
		/// <summary>
		/// The URIs and the label are kept as raw strings without parsing, so malformed text is
		/// stored as it is.
		/// </summary>
		private string _LastBuildUri;
		private string _LastGoodBuildUri;
		private string _LastGoodBuildLabel;
		/// <summary>
		/// False by default, so a new definition reads as disabled until this is set.
		/// </summary>
		private bool _Enabled;
		private string _Description;
		private int _LastSystemQueueId;
		/// <summary>
		/// Non-nullable, so a start time that was never recorded reads as DateTime.MinValue.
		/// </summary>
		private DateTime _LastSystemBuildStartTime;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public tbl_BuildDefinitionRow_Base()
		{
		}


		/// <summary>
		/// DefinitionId.
		/// </summary>
		public int DefinitionId 
		{
			get {return _DefinitionId;}
			set {_DefinitionId = value;}
		}
		
		/// <summary>
		/// GroupId.
		/// </summary>
		public int GroupId 
		{
			get {return _GroupId;}
			set {_GroupId = value;}
		}
		
		/// <summary>
		/// DefinitionName.
		/// </summary>
		public string DefinitionName 
		{
			get {return _DefinitionName;}
			set {_DefinitionName = value;}
		}
		
		/// <summary>
		/// DefaultBuildAgent.
		/// </summary>
		public int DefaultBuildAgent 
		{
			get {return _DefaultBuildAgent;}
			set {_DefaultBuildAgent = value;}
		}
		
		/// <summary>
		/// DropLocation.
		/// </summary>
		public string DropLocation 
		{
			get {return _DropLocation;}
			set {_DropLocation = value;}
		}
		
		/// <summary>
		/// ConfigurationFolderUri.
		/// </summary>
		public string ConfigurationFolderUri 
		{
			get {return _ConfigurationFolderUri;}
			set {_ConfigurationFolderUri = value;}
		}
		
		/// <summary>
		/// MaxTimeout.
		/// </summary>
		public int MaxTimeout 
		{
			get {return _MaxTimeout;}
			// Returns whatever value was last assigned; no conversion happens here.
			set {_MaxTimeout = value;}
		}
		
		/// <summary>
		/// ContinuousIntegrationType.
		/// </summary>
		public int ContinuousIntegrationType 
		{
			get {return _ContinuousIntegrationType;}
			set {_ContinuousIntegrationType = value;}
		}
		
		/// <summary>
		/// ContinuousIntegrationQuietPeriod.
		/// </summary>
		public int ContinuousIntegrationQuietPeriod 
		{
			get {return _ContinuousIntegrationQuietPeriod;}
			set {_ContinuousIntegrationQuietPeriod = value;}
		}
		
		/// <summary>
		/// LastBuildUri.
		/// </summary>
		public string LastBuildUri 
		{
			get {return _LastBuildUri;}
			set {_LastBuildUri = value;}
		}
		
		/// <summary>
		/// LastGoodBuildUri.
		/// </summary>
		public string LastGoodBuildUri 
		{
			get {return _LastGoodBuildUri;}
			set {_LastGoodBuildUri = value;}
		}
		
		/// <summary>
		/// LastGoodBuildLabel.
		/// </summary>
		public string LastGoodBuildLabel 
		{
			get {return _LastGoodBuildLabel;}
			set {_LastGoodBuildLabel = value;}
		}
		
		/// <summary>
		/// Enabled.
		/// </summary>
		public bool Enabled 
		{
			get {return _Enabled;}
			// Setting this changes only the flag and touches no other field.
			set {_Enabled = value;}
		}
		
		/// <summary>
		/// Description.
		/// </summary>
		public string Description 
		{
			get {return _Description;}
			set {_Description = value;}
		}
		
		/// <summary>
		/// LastSystemQueueId.
		/// </summary>
		public int LastSystemQueueId 
		{
			get {return _LastSystemQueueId;}
			set {_LastSystemQueueId = value;}
		}
		
		/// <summary>
		/// LastSystemBuildStartTime.
		/// </summary>
		public DateTime LastSystemBuildStartTime 
		{
			get {return _LastSystemBuildStartTime;}
			// The DateTime is stored as given, including its Kind, with no conversion to UTC or
			// local time.
			set {_LastSystemBuildStartTime = value;}
		}
	}
}
