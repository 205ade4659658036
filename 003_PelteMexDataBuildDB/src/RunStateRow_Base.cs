using System;
namespace PelteMex.Data.BuildDB
{
	/// <summary>
	/// Strongly-typed collection for the RunStateRow class.
	/// </summary>
	[Serializable]
	public abstract class RunStateRow_Base
	{
		/// <summary>
		/// Plain storage with no validation; every setter keeps the value as given, and both state
		/// fields read 0 until assigned.
		/// </summary>
		private System.Guid _RunId;
		private int _CurrentState;
		private int _PreviousState;
		
		/// <summary>
		/// Constructs a new instance of the <see cref="RunStateRow_Base"/> class.
		/// </summary>
		public RunStateRow_Base()
		{
		}

		
		
		/// <summary>
		/// Gets or sets the value for RunId.
		/// </summary>
		public System.Guid RunId
		{
			get { return _RunId; }
			
			set { _RunId = value; }
		}
		
		/// <summary>
		/// Gets or sets the value for CurrentState.
		/// </summary>
		public int CurrentState
		{
			get { return _CurrentState; }
			
			set { _CurrentState = value; }
		}
		
		/// <summary>
		/// Gets or sets the value for PreviousState.
		/// </summary>
		public int PreviousState
		{
			get { return _PreviousState; }
			
			set { _PreviousState = value; }
		}
		

		
	}
}
