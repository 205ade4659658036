namespace PelteMex.Data.WorkItemDB
{
	using System;
	using System.Text;

	/// <summary>
	/// Base implementation of a Row class for the ConfigurationSettings table. Modify the Row class instead.
	/// </summary>
	[Serializable()]
	public abstract class ConfigurationSettingsRow_Base
	{
		/// <summary>
		/// ID is the primary key used by the update and delete commands in the collection class.
		/// </summary>
		private int _id;
		private string _name;
		private string _value;

		/// <summary>
		/// Initializes a new instance of the ConfigurationSettingsRow_Base class.
		/// </summary>
		public ConfigurationSettingsRow_Base()
		{
		}

		public int ID
		{
			get { return _id; }
			set { _id = value; }
		}
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}
		public string Value
		{
			get { return _value; }
			set { _value = value; }
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			// Name and Value are appended as they stand; a null string appends nothing, so a null
			// Value prints as an empty "Value=".
			StringBuilder buffer = new StringBuilder(this.GetType().Name);
			buffer.Append(':');
			buffer.Append("  ID=");
			buffer.Append(this.ID);
			buffer.Append("  Name=");
			buffer.Append(this.Name);
			buffer.Append("  Value=");
			buffer.Append(this.Value);
			return buffer.ToString();
		}
	}

	/// <summary>
	/// Callers are meant to add behaviour here rather than in the base class, which holds the
	/// mapped columns.
	/// </summary>
	[Serializable()]
	public class ConfigurationSettingsRow : ConfigurationSettingsRow_Base
	{
		/// <summary>
		/// Initializes a new instance of the ConfigurationSettingsRow class.
		/// </summary>
		public ConfigurationSettingsRow()
		{
		}
	}
}
