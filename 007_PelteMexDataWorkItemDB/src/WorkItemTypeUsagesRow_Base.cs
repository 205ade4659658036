/*
 * Serializable data holder with one property per WorkItemTypeUsages column, each a plain get and
 * set over a private field with no validation or change tracking.
 */
using System;

namespace PelteMex.Data.WorkItemDB
{
	/// <summary>
	/// This is an Object-Relational Mapping class for WorkItemTypeUsages
	/// </summary>
	[Serializable]
	public abstract class WorkItemTypeUsagesRow_Base
	{ 
		private int _workItemTypeUsageID;
		private int _fieldID;
		private int _workItemTypeID;
		private bool _fGreyOut;
		private bool _fDeleted;
		/// <summary>
		/// Arrays are stored and returned by reference, so a caller that changes the array passed
		/// in or returned also changes this row's value.
		/// </summary>
		private byte[] _physicalCachestamp;
		private byte[] _cachestamp;
		private int _changerID;
		private DateTime _changeDate;
		/// <summary>
		/// Fields keep their defaults until set: ints 0, bools false, arrays null and ChangeDate
		/// DateTime.MinValue.
		/// </summary>
		public WorkItemTypeUsagesRow_Base()
		{
		}
 
		public int WorkItemTypeUsageID
		{
			get { return _workItemTypeUsageID; }
			set { _workItemTypeUsageID = value; }
		}  

		public int FieldID
		{
			get { return _fieldID; }
			set { _fieldID = value; }
		}  

		public int WorkItemTypeID
		{
			get { return _workItemTypeID; }
			set { _workItemTypeID = value; }
		}  

		public bool FGreyOut
		{
			get { return _fGreyOut; }
			set { _fGreyOut = value; }
		}  

		public bool FDeleted
		{
			get { return _fDeleted; }
			set { _fDeleted = value; }
		}  

		public byte[] PhysicalCachestamp
		{
			get { return _physicalCachestamp; }
			set { _physicalCachestamp = value; }
		}  

		public byte[] Cachestamp
		{
			get { return _cachestamp; }
			set { _cachestamp = value; }
		}  

		public int ChangerID
		{
			get { return _changerID; }
			set { _changerID = value; }
		}  

		public DateTime ChangeDate
		{
			get { return _changeDate; }
			set { _changeDate = value; }
		}
 

		/// <summary>
		/// Starts with the runtime type name, since this class is abstract, then writes each
		/// property as name=value separated by two spaces, leaving out PhysicalCachestamp and
		/// Cachestamp; ChangeDate follows the current culture's format.
		/// </summary>
		public override string ToString()
		{
		 	System.Text.StringBuilder sb = new System.Text.StringBuilder(this.GetType().Name);
			sb.Append(':');
			sb.Append("  WorkItemTypeUsageID=");
			sb.Append(WorkItemTypeUsageID);
			sb.Append("  FieldID=");
			sb.Append(FieldID);
			sb.Append("  WorkItemTypeID=");
			sb.Append(WorkItemTypeID);
			sb.Append("  FGreyOut=");
			sb.Append(FGreyOut);
			sb.Append("  FDeleted=");
			sb.Append(FDeleted);
			sb.Append("  ChangerID=");
			sb.Append(ChangerID);
			sb.Append("  ChangeDate=");
			sb.Append(ChangeDate);
			return sb.ToString();
		}
	}
}
