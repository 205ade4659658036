/*
 * Holds one row of the xxTree table as a serializable object whose private fields are exposed
 * through plain get/set properties, and ToString joins every property into a one-line summary. The
 * setters store values without checking or deriving anything, so each property is set on its own.
 * A new instance keeps the type defaults until each property is assigned.
 */
namespace PelteMex.Data.WorkItemDB
{
	using System;
	using System.Text;

	/// <summary>
	/// Base implementation of a Row class for the xxTree table. Modify the Row class instead.
	/// </summary>
	[Serializable()]
	public abstract class xxTreeRow_Base
	{
		/// <summary>
		/// A new object has 0 for the int fields, false for the bool fields and null for the string
		/// fields.
		/// </summary>
		private int _id;
		private int _parentid;
		private string _nodeName;
		private string _nodeType;
		/// <summary>
		/// These two flags are separate fields, and nothing here keeps them consistent with each
		/// other or with any other field.
		/// </summary>
		private bool _inDeletedTreeFlag;
		private bool _inAdminOnlyTreeFlag;
		private string _teamProject;
		/// <summary>
		/// The seven area levels, seven iteration levels and the two path strings are stored
		/// separately, and no setter builds one from the others. Code that changes AreaLevel3 must
		/// also set AreaPath itself if the two should agree.
		/// </summary>
		private string _arealevel1;
		private string _arealevel2;
		private string _arealevel3;
		private string _arealevel4;
		private string _arealevel5;
		private string _arealevel6;
		private string _arealevel7;
		private string _iterationlevel1;
		private string _iterationlevel2;
		private string _iterationlevel3;
		private string _iterationlevel4;
		private string _iterationlevel5;
		private string _iterationlevel6;
		private string _iterationlevel7;
		private string _areaPath;
		private string _iterationPath;
		/// <summary>
		/// Until it is set, this holds default(DateTime), which is DateTime.MinValue, and ToString
		/// prints that date.
		/// </summary>
		private DateTime _changedDate;

		/// <summary>
		/// Initializes a new instance of the xxTreeRow_Base class.
		/// </summary>
		public xxTreeRow_Base()
		{
		}

		/// <summary>
		/// Every property passes its value straight through, so null strings and any int or date
		/// are accepted unchanged.
		/// </summary>
		public int ID
		{
			get { return _id; }
			set { _id = value; }
		}
		public int ParentId
		{
			get { return _parentid; }
			set { _parentid = value; }
		}
		public string NodeName
		{
			get { return _nodeName; }
			set { _nodeName = value; }
		}
		public string NodeType
		{
			get { return _nodeType; }
			set { _nodeType = value; }
		}
		public bool InDeletedTreeFlag
		{
			get { return _inDeletedTreeFlag; }
			set { _inDeletedTreeFlag = value; }
		}
		public bool InAdminOnlyTreeFlag
		{
			get { return _inAdminOnlyTreeFlag; }
			set { _inAdminOnlyTreeFlag = value; }
		}
		public string TeamProject
		{
			get { return _teamProject; }
			set { _teamProject = value; }
		}
		public string AreaLevel1
		{
			get { return _arealevel1; }
			set { _arealevel1 = value; }
		}
		public string AreaLevel2
		{
			get { return _arealevel2; }
			set { _arealevel2 = value; }
		}
		public string AreaLevel3
		{
			get { return _arealevel3; }
			set { _arealevel3 = value; }
		}
		public string AreaLevel4
		{
			get { return _arealevel4; }
			set { _arealevel4 = value; }
		}
		public string AreaLevel5
		{
			get { return _arealevel5; }
			set { _arealevel5 = value; }
		}
		public string AreaLevel6
		{
			get { return _arealevel6; }
			set { _arealevel6 = value; }
		}
		public string AreaLevel7
		{
			get { return _arealevel7; }
			set { _arealevel7 = value; }
		}
		public string IterationLevel1
		{
			get { return _iterationlevel1; }
			set { _iterationlevel1 = value; }
		}
		public string IterationLevel2
		{
			get { return _iterationlevel2; }
			set { _iterationlevel2 = value; }
		}
		public string IterationLevel3
		{
			get { return _iterationlevel3; }
			set { _iterationlevel3 = value; }
		}
		public string IterationLevel4
		{
			get { return _iterationlevel4; }
			set { _iterationlevel4 = value; }
		}
		public string IterationLevel5
		{
			get { return _iterationlevel5; }
			set { _iterationlevel5 = value; }
		}
		public string IterationLevel6
		{
			get { return _iterationlevel6; }
			set { _iterationlevel6 = value; }
		}
		public string IterationLevel7
		{
			get { return _iterationlevel7; }
			set { _iterationlevel7 = value; }
		}
		public string AreaPath
		{
			get { return _areaPath; }
			set { _areaPath = value; }
		}
		public string IterationPath
		{
			get { return _iterationPath; }
			set { _iterationPath = value; }
		}
		public DateTime ChangedDate
		{
			get { return _changedDate; }
			set { _changedDate = value; }
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			// GetType() returns the runtime type, so the prefix is the name of the concrete
			// derived class, never this abstract base.
			StringBuilder buffer = new StringBuilder(this.GetType().Name);
			buffer.Append(':');
			buffer.Append("  ID=");
			buffer.Append(this.ID);
			buffer.Append("  ParentId=");
			buffer.Append(this.ParentId);
			buffer.Append("  NodeName=");
			// Appending a null string adds nothing, so an unset NodeName prints as "  NodeName="
			// with no value after it.
			buffer.Append(this.NodeName);
			buffer.Append("  NodeType=");
			buffer.Append(this.NodeType);
			buffer.Append("  InDeletedTreeFlag=");
			// A bool is appended as its ToString text, "True" or "False".
			buffer.Append(this.InDeletedTreeFlag);
			buffer.Append("  InAdminOnlyTreeFlag=");
			buffer.Append(this.InAdminOnlyTreeFlag);
			buffer.Append("  TeamProject=");
			buffer.Append(this.TeamProject);
			buffer.Append("  AreaLevel1=");
			buffer.Append(this.AreaLevel1);
			buffer.Append("  AreaLevel2=");
			buffer.Append(this.AreaLevel2);
			buffer.Append("  AreaLevel3=");
			buffer.Append(this.AreaLevel3);
			buffer.Append("  AreaLevel4=");
			buffer.Append(this.AreaLevel4);
			buffer.Append("  AreaLevel5=");
			buffer.Append(this.AreaLevel5);
			buffer.Append("  AreaLevel6=");
			buffer.Append(this.AreaLevel6);
			buffer.Append("  AreaLevel7=");
			buffer.Append(this.AreaLevel7);
			buffer.Append("  IterationLevel1=");
			buffer.Append(this.IterationLevel1);
			buffer.Append("  IterationLevel2=");
			buffer.Append(this.IterationLevel2);
			buffer.Append("  IterationLevel3=");
			buffer.Append(this.IterationLevel3);
			buffer.Append("  IterationLevel4=");
			buffer.Append(this.IterationLevel4);
			buffer.Append("  IterationLevel5=");
			buffer.Append(this.IterationLevel5);
			buffer.Append("  IterationLevel6=");
			buffer.Append(this.IterationLevel6);
			buffer.Append("  IterationLevel7=");
			buffer.Append(this.IterationLevel7);
			buffer.Append("  AreaPath=");
			buffer.Append(this.AreaPath);
			buffer.Append("  IterationPath=");
			buffer.Append(this.IterationPath);
			buffer.Append("  ChangedDate=");
			// Appending a DateTime uses its ToString with the current culture, so the same value
			// can print differently on machines with different culture settings.
			buffer.Append(this.ChangedDate);
			// Each entry starts with two spaces and its name, so the result ends right after the
			// last value, with no trailing separator.
			return buffer.ToString();
		}
	}
}
