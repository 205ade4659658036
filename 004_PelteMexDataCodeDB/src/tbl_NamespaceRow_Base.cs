/*
 * Serializable, abstract holder for one namespace record: five private fields behind get/set
 * properties that store and return values without any checks. Unlike the version row, none of its
 * fields has a null flag, so unset values read as their type defaults. ToString lists every field
 * for display.
 */
using System;
using System.Text;

namespace PelteMex.Data.CodeDB
{
	[Serializable]
	public abstract class tbl_NamespaceRow_Base
	{
		private string _fullPath;
		private int _itemId;
		private int _versionFrom;
		private int _versionTo;
		private bool _isLatest;


		public tbl_NamespaceRow_Base()
		{
		}


		public string FullPath
		{
			get { return _fullPath; }
			set { _fullPath = value; }
		}

		public int ItemId
		{
			get { return _itemId; }
			set { _itemId = value; }
		}

		public int VersionFrom
		{
			get { return _versionFrom; }
			set { _versionFrom = value; }
		}

		public int VersionTo
		{
			get { return _versionTo; }
			set { _versionTo = value; }
		}

		public bool IsLatest
		{
			get { return _isLatest; }
			set { _isLatest = value; }
		}


		/// <summary>
		/// The output starts with the runtime type name, so a subclass prints its own name. A null
		/// FullPath adds nothing after its label.
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder(GetType().Name);
			sb.Append(':');

			sb.Append("  FullPath=");
			sb.Append(FullPath);

			sb.Append("  ItemId=");
			sb.Append(ItemId);

			sb.Append("  VersionFrom=");
			sb.Append(VersionFrom);

			sb.Append("  VersionTo=");
			sb.Append(VersionTo);

			sb.Append("  IsLatest=");
			sb.Append(IsLatest);

			return sb.ToString();
		}
	}
}
