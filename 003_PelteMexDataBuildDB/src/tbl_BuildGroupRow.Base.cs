/*
 * Carries one build group's id, team project, path, name and description as properties that pass
 * values straight to and from private fields with no checks; unset strings stay null and the id
 * stays zero.
 */
namespace PelteMex.Data.BuildDB
{
	using System;
	using System.Data.SqlClient;
	using System.Data.SqlTypes;

	/// <summary>
	/// The private fields form the serialized state, so changing their names or types changes that
	/// form.
	/// </summary>
	[Serializable]
	public abstract class tbl_BuildGroupRow_Base
	{
		private int _GroupId;
		private string _TeamProject;
		private string _GroupPath;
		private string _GroupName;
		private string _Description;
		public tbl_BuildGroupRow_Base()
		{
		}

		public int GroupId
		{
			get
			{
				return _GroupId;
			}
			set
			{
				_GroupId = value;
			}
		}

		public string TeamProject
		{
			get
			{
				return _TeamProject;
			}
			set
			{
				_TeamProject = value;
			}
		}

		public string GroupPath
		{
			get
			{
				return _GroupPath;
			}
			set
			{
				_GroupPath = value;
			}
		}

		public string GroupName
		{
			get
			{
				return _GroupName;
			}
			set
			{
				_GroupName = value;
			}
		}

		public string Description
		{
			get
			{
				return _Description;
			}
			set
			{
				_Description = value;
			}
		}

	}
}
