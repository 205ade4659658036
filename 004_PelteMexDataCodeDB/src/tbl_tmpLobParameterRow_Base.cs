/*
 * Serializable data holder for an integer parameter id, a string value and an update date, through
 * plain get/set properties with no validation. ToString lists the three values.
 */
using System;
using System.Text;

namespace PelteMex.Data.CodeDB
{
	[Serializable]
	public abstract class tbl_tmpLobParameterRow_Base
	{
		private int _parameterId;
		private string _parameterValue;
		/// <summary>
		/// A row whose date was never set holds DateTime.MinValue, since DateTime cannot be null.
		/// </summary>
		private DateTime _dateUpdated;

		public tbl_tmpLobParameterRow_Base()
		{
		}

		public int ParameterId
		{ 
			get { return _parameterId; }
			set { _parameterId = value; }
		}

		public string ParameterValue
		{ 
			get { return _parameterValue; }
			set { _parameterValue = value; }
		}

		public DateTime DateUpdated
		{ 
			get { return _dateUpdated; }
			set { _dateUpdated = value; }
		}

		/// <summary>
		/// The date is appended with DateTime's default formatting, which depends on the current
		/// culture. A null ParameterValue appends as empty text.
		/// </summary>
		public override string ToString()
		{
			StringBuilder builder = new StringBuilder(this.GetType().Name);
			builder.Append(':');

			builder.Append("  ParameterId="); builder.Append(ParameterId);
			builder.Append("  ParameterValue="); builder.Append(ParameterValue);
			builder.Append("  DateUpdated="); builder.Append(DateUpdated);

			return builder.ToString();
		}
	}
}
