/*
 * Holds one row of the WorkItemTypes table as plain serializable data: the type ID, a name
 * constant, a project, a description, a deleted flag and two cachestamp byte arrays. Each property
 * reads and writes its field directly, with no checks, so any value, including a null array, is
 * kept as given. ToString gives a one-line summary built from the runtime type name and the scalar
 * fields.
 */
namespace PelteMex.Data.WorkItemDB {
	using System;
	using System.Text;
	using System.Xml.Serialization;

	/// <include file='doc/TableRowClass_Base.doc' path='TableRowClass_Base/Members/Class[@name="WorkItemTypesRow_Base"]/*' />
	[Serializable]
	public abstract class WorkItemTypesRow_Base {    
		private int _workItemTypeID;
		private int _nameConstantID;
		private int _projectID;
		private int _descriptionID;
		private bool _fDeleted;
		/// <summary>
		/// The two byte-array fields hold references, so a getter returns the same array its setter
		/// received, and changes made to that array show through the row.
		/// </summary>
		private byte[] _physicalCachestamp;
		private byte[] _cachestamp;

		/// <include file='doc/TableRowClass_Base.doc' path='TableRowClass_Base/Members/Constructor[@name="WorkItemTypes:PropertyConstructor"]/*' />
		public WorkItemTypesRow_Base(){}

		/// <include file='doc/TableRowClass_Base.doc' path='TableRowClass_Base/Members/Property[@name="WorkItemTypes:WorkItemTypeID"]/*' />
		public int WorkItemTypeID
		{
			get
			{
				return this._workItemTypeID;
			}

			set
			{
				this._workItemTypeID = value;
			}
		}

		/// <include file='doc/TableRowClass_Base.doc' path='TableRowClass_Base/Members/Property[@name="WorkItemTypes:NameConstantID"]/*' />
		public int NameConstantID
		{
			get
			{
				return this._nameConstantID;
			}

			set
			{
				this._nameConstantID = value;
			}
		}

		/// <include file='doc/TableRowClass_Base.doc' path='TableRowClass_Base/Members/Property[@name="WorkItemTypes:ProjectID"]/*' />
		public int ProjectID
		{
			get
			{
				return this._projectID;
			}

			set
			{
				this._projectID = value;
			}
		}

		/// <include file='doc/TableRowClass_Base.doc' path='TableRowClass_Base/Members/Property[@name="WorkItemTypes:DescriptionID"]/*' />
		public int DescriptionID
		{
			get
			{
				return this._descriptionID;
			}

			set
			{
				this._descriptionID = value;
			}
		}

		/// <include file='doc/TableRowClass_Base.doc' path='TableRowClass_Base/Members/Property[@name="WorkItemTypes:FDeleted"]/*' />
		public bool FDeleted
		{
			get
			{
				return this._fDeleted;
			}

			set
			{
				this._fDeleted = value;
			}
		}

		/// <include file='doc/TableRowClass_Base.doc' path='TableRowClass_Base/Members/Property[@name="WorkItemTypes:PhysicalCachestamp"]/*' />
		public byte[] PhysicalCachestamp
		{
			get
			{
				return this._physicalCachestamp;
			}

			set
			{
				this._physicalCachestamp = value;
			}
		}

		/// <include file='doc/TableRowClass_Base.doc' path='TableRowClass_Base/Members/Property[@name="WorkItemTypes:Cachestamp"]/*' />
		public byte[] Cachestamp
		{
			get
			{
				return this._cachestamp;
			}

			set
			{
				this._cachestamp = value;
			}
		}

		/// <include file='doc/TableRowClass_Base.doc' path='TableRowClass_Base/Members/Method[@name="WorkItemTypes:ToString"]/*' />
		public override string ToString()
		{
			// Starts with the runtime type name, so a derived class reports its own name, for
			// example "SomeRow:  WorkItemTypeID=3  NameConstantID=...".
			StringBuilder stringBuilder = new StringBuilder(this.GetType().Name);
			stringBuilder.Append(':');
			stringBuilder.Append("  WorkItemTypeID=");
			stringBuilder.Append(this.WorkItemTypeID);
			stringBuilder.Append("  NameConstantID=");
			stringBuilder.Append(this.NameConstantID);
			stringBuilder.Append("  ProjectID=");
			stringBuilder.Append(this.ProjectID);
			stringBuilder.Append("  DescriptionID=");
			stringBuilder.Append(this.DescriptionID);
			stringBuilder.Append("  FDeleted=");
			// The bool appends as True or False. The two cachestamp arrays are left out of the
			// summary.
			stringBuilder.Append(this.FDeleted);
			return stringBuilder.ToString();
		}
	}
}
