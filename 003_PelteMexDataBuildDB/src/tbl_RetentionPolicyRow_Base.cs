using System;
namespace PelteMex.Data.BuildDB
{
	/// <summary>
	/// Strongly-typed collection for the tbl_RetentionPolicyRow class.
	/// </summary>
	[Serializable]
	public abstract class tbl_RetentionPolicyRow_Base
	{
		/// <summary>
		/// Plain storage; all three fields read 0 until assigned.
		/// </summary>
		private int _DefinitionId;
		private int _BuildStatus;
		/// <summary>
		/// NumberToKeep is stored unchecked, so zero and negative values are accepted.
		/// </summary>
		private int _NumberToKeep;
		
		/// <summary>
		/// Constructs a new instance of the <see cref="tbl_RetentionPolicyRow_Base"/> class.
		/// </summary>
		public tbl_RetentionPolicyRow_Base()
		{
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
		/// Gets or sets the value for BuildStatus.
		/// </summary>
		public int BuildStatus
		{
			get { return _BuildStatus; }
			
			set { _BuildStatus = value; }
		}
		
		/// <summary>
		/// Gets or sets the value for NumberToKeep.
		/// </summary>
		public int NumberToKeep
		{
			get { return _NumberToKeep; }
			
			set { _NumberToKeep = value; }
		}
		

		
	}
}
