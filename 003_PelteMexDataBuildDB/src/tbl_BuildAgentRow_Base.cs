/*
 * Serializable data holder for one build-agent record: fourteen private fields, each exposed by a
 * public get/set property that stores and returns the value with no checks or side effects.
 * Nothing ties the fields together, so any combination of values can be set in any order.
 */
using System;

namespace PelteMex.Data.BuildDB {
	/// <summary>
	/// With [Serializable], these private fields are the serialized state, so adding, removing or
	/// renaming one changes the serialized form.
	/// </summary>
	[Serializable]
	public abstract class tbl_BuildAgentRow_Base {
		/// <summary>
		/// A new instance starts with defaults: 0 for the int fields, false for
		/// RequireSecureChannel and null for every string.
		/// </summary>
		private int _AgentId;
		private int _GroupId;
		private string _AgentName;
		private string _MachineName;
		private int _Port;
		private bool _RequireSecureChannel;
		private int _MaxProcesses;
		private string _BuildDirectory;
		private int _Status;
		private string _StatusMessage;
		private string _Description;
		private int _QueueCount;
		private int _InitializingStatus;
		private string _InitializingStatusMessage;
		public tbl_BuildAgentRow_Base() {}
		public int AgentId {
			get { return _AgentId; }
			set { _AgentId = value; }
		}
		public int GroupId {
			get { return _GroupId; }
			set { _GroupId = value; }
		}
		public string AgentName {
			get { return _AgentName; }
			set { _AgentName = value; }
		}
		public string MachineName {
			get { return _MachineName; }
			set { _MachineName = value; }
		}
		public int Port {
			get { return _Port; }
			set { _Port = value; }
		}
		public bool RequireSecureChannel {
			get { return _RequireSecureChannel; }
			set { _RequireSecureChannel = value; }
		}
		public int MaxProcesses {
			get { return _MaxProcesses; }
			set { _MaxProcesses = value; }
		}
		public string BuildDirectory {
			get { return _BuildDirectory; }
			set { _BuildDirectory = value; }
		}
		public int Status {
			get { return _Status; }
			set { _Status = value; }
		}
		public string StatusMessage {
			get { return _StatusMessage; }
			set { _StatusMessage = value; }
		}
		public string Description {
			get { return _Description; }
			set { _Description = value; }
		}
		public int QueueCount {
			get { return _QueueCount; }
			set { _QueueCount = value; }
		}
		public int InitializingStatus {
			get { return _InitializingStatus; }
			set { _InitializingStatus = value; }
		}
		public string InitializingStatusMessage {
			get { return _InitializingStatusMessage; }
			set { _InitializingStatusMessage = value; }
		}
	}
}
