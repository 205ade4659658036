/*
 * A plain serializable holder for one merge-history record: six values with get/set accessors and
 * a ToString that prints them all, with no checks or logic between them.
 */
using System;
using System.Xml.Serialization;
using System.Text;

namespace PelteMex.Data.CodeDB
{
	///<summary>
	/// This class is the "Base" class for the <see cref="tbl_MergeHistoryRow"/> class.
	/// </summary>
	/// <remarks>
	/// Any changes made here will be overwritten by your custom code generator.
	/// </remarks>
	[Serializable()]
	public abstract class tbl_MergeHistoryRow_Base
	{

		#region Private Fields..
		
		/// <summary>
		/// The constructor sets nothing, so a new row holds 0 in each int field and false in
		/// _ignoreMerge until the properties are assigned.
		/// </summary>
		private int _sourceItemId;
		private int _sourceVersionFrom;
		private int _sourceVersionTo;
		private int _targetItemId;
		private int _versionLastMerged;
		private bool _ignoreMerge;
	
		#endregion


		#region Constructors..
		
		public tbl_MergeHistoryRow_Base()
		{
		}

		#endregion	 // Constructors

		#region Public Properties..

		public int SourceItemId
		{
			get { return _sourceItemId; }
			set { _sourceItemId = value; }
		}

		public int SourceVersionFrom
		{
			get { return _sourceVersionFrom; }
			set { _sourceVersionFrom = value; }
		}

		public int SourceVersionTo
		{
			get { return _sourceVersionTo; }
			set { _sourceVersionTo = value; }
		}

		public int TargetItemId
		{
			get { return _targetItemId; }
			set { _targetItemId = value; }
		}

		public int VersionLastMerged
		{
			get { return _versionLastMerged; }
			set { _versionLastMerged = value; }
		}

		public bool IgnoreMerge
		{
			get { return _ignoreMerge; }
			set { _ignoreMerge = value; }
		}
		#endregion

		#region ToString() override..
		/// <summary>
		/// The prefix comes from GetType().Name, so a derived row prints its own class name. For
		/// SourceItemId 5 and IgnoreMerge true the text is "tbl_MergeHistoryRow:  SourceItemId=5
		/// ..." and ends with "  IgnoreMerge=True".
		/// </summary>
		public override string ToString()
		{
			StringBuilder retValue = new StringBuilder(this.GetType().Name);
			retValue.Append(":");
			retValue.Append("  SourceItemId=" + this.SourceItemId);
			retValue.Append("  SourceVersionFrom=" + this.SourceVersionFrom);
			retValue.Append("  SourceVersionTo=" + this.SourceVersionTo);
			retValue.Append("  TargetItemId=" + this.TargetItemId);
			retValue.Append("  VersionLastMerged=" + this.VersionLastMerged);
			retValue.Append("  IgnoreMerge=" + this.IgnoreMerge);
			return retValue.ToString();
		}
		#endregion
		
	} // end of tbl_MergeHistoryRow_Base class
	
} // end of namespace
