/*
 * Carries one run update's values as plain properties, each reading and writing its own private
 * field with no validation, so unset fields keep their defaults: zero, null or Guid.Empty.
 */
namespace PelteMex.Data.BuildDB
{
	using System;
	using System.Data.SqlClient;
	using System.Data.SqlTypes;

	/// <summary>
	/// Serialization stores the private fields, so renaming or retyping one changes the serialized
	/// form.
	/// </summary>
	[Serializable]
	public abstract class RunUpdateRow_Base
	{
		private int _Sequence;
		private string _BuildUri;
		private Guid _RunId;
		private int _State;
		private int _PlatformFlavorId;
		public RunUpdateRow_Base()
		{
		}

		public int Sequence
		{
			get
			{
				return _Sequence;
			}
			set
			{
				_Sequence = value;
			}
		}

		public string BuildUri
		{
			get
			{
				return _BuildUri;
			}
			set
			{
				_BuildUri = value;
			}
		}

		public Guid RunId
		{
			get
			{
				return _RunId;
			}
			set
			{
				_RunId = value;
			}
		}

		public int State
		{
			get
			{
				return _State;
			}
			set
			{
				_State = value;
			}
		}

		public int PlatformFlavorId
		{
			get
			{
				return _PlatformFlavorId;
			}
			set
			{
				_PlatformFlavorId = value;
			}
		}

	}
}
