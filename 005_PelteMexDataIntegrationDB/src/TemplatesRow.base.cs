/*
 * Holds one template record's values as plain get/set properties over private fields: an id, a
 * name, binary data, state, rank, description, metadata text and a deleted flag. Setters do no
 * checks or conversion, so null strings and a null array are stored as given. ToString builds a
 * one-line summary that starts with the runtime type name.
 */
using System;
using System.Text;
using PelteMex.Data.IntegrationDB;

namespace PelteMex.Data.IntegrationDB
{
	#region TemplatesRow_Base

	[Serializable]
	public abstract class TemplatesRow_Base
	{
	#region Constructors

		public TemplatesRow_Base()
		{
		}

	#endregion
	#region Properties

		public int TemplateId
		{
			get { return _templateId; }
			set { _templateId = value; }
		}
		public string TemplateName
		{
			get { return _templateName; }
			set { _templateName = value; }
		}
		public byte[] TemplateData
		{
			get { return _templateData; }
			set { _templateData = value; }
		}
		public string State
		{
			get { return _state; }
			set { _state = value; }
		}
		public int Rank
		{
			get { return _rank; }
			set { _rank = value; }
		}
		public string Description
		{
			get { return _description; }
			set { _description = value; }
		}
		public string Metadata
		{
			get { return _metadata; }
			set { _metadata = value; }
		}
		public bool Deleted
		{
			get { return _deleted; }
			set { _deleted = value; }
		}

	#endregion

	#region ToString()

	/// <summary>
	/// Appends every property except TemplateData as Name=value pairs, each preceded by two spaces.
	/// A null string appends nothing, so a null name shows as "TemplateName=" with the next pair
	/// right after it.
	/// </summary>
	public override string ToString()
	{
		StringBuilder data = new StringBuilder(GetType().Name);
		data.Append(':');
					data.Append("  TemplateId=");	data.Append(TemplateId);
					data.Append("  TemplateName=");	data.Append(TemplateName);
					data.Append("  State=");	data.Append(State);
					data.Append("  Rank=");	data.Append(Rank);
					data.Append("  Description=");	data.Append(Description);
					data.Append("  Metadata=");	data.Append(Metadata);
					data.Append("  Deleted=");	data.Append(Deleted);
	
		return data.ToString();
	}
	#endregion


		#region Private Members

		private int _templateId;
		private string _templateName;
		private byte[] _templateData;
		private string _state;
		private int _rank;
		private string _description;
		private string _metadata;
		private bool _deleted;

		#endregion

	} // TemplatesRow_Base


	#endregion
} // end namespace
