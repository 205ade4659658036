/*
 * Serializable data holder for one test result: run, execution and test GUIDs, test type, name,
 * outcome and owner strings, category name and id, start and end times, sub-test totals and the
 * WhUploadComplete flag. Each value is a plain get/set property over a private field.
 */
using System;

namespace PelteMex.Data.BuildDB
{
	/// <summary>
	/// Formatters persist the fifteen private fields below, so renaming or retyping one changes the
	/// serialized shape of every derived row.
	/// </summary>
	[Serializable]
	public abstract class TestResultRow_Base
	{
		/// <summary>
		/// Assigns nothing: GUIDs start empty, strings null, times DateTime.MinValue, counts zero
		/// and flags false.
		/// </summary>
		public TestResultRow_Base() {}

		public Guid RunId { get { return _RunId; } set { _RunId = value; } }
		public Guid ExecId { get { return _ExecId; } set { _ExecId = value; } }
		public Guid TestId { get { return _TestId; } set { _TestId = value; } }
		public string TestType { get { return _TestType; } set { _TestType = value; } }
		public string TestName { get { return _TestName; } set { _TestName = value; } }
		public string TestOutcome { get { return _TestOutcome; } set { _TestOutcome = value; } }
		public bool IsRunnable { get { return _IsRunnable; } set { _IsRunnable = value; } }
		public string Owner { get { return _Owner; } set { _Owner = value; } }
		public string CategoryFullName { get { return _CategoryFullName; } set { _CategoryFullName = value; } }
		public Guid CategoryId { get { return _CategoryId; } set { _CategoryId = value; } }
		/// <summary>
		/// StartTime and EndTime are set independently; nothing here requires EndTime to be later
		/// than StartTime.
		/// </summary>
		public DateTime StartTime { get { return _StartTime; } set { _StartTime = value; } }
		public DateTime EndTime { get { return _EndTime; } set { _EndTime = value; } }
		/// <summary>
		/// SubTestPass is not checked against SubTestCount, so callers must keep the two consistent
		/// themselves.
		/// </summary>
		public int SubTestCount { get { return _SubTestCount; } set { _SubTestCount = value; } }
		public int SubTestPass { get { return _SubTestPass; } set { _SubTestPass = value; } }
		public bool WhUploadComplete { get { return _WhUploadComplete; } set { _WhUploadComplete = value; } }

		private Guid _RunId;
		private Guid _ExecId;
		private Guid _TestId;
		private string _TestType;
		private string _TestName;
		private string _TestOutcome;
		private bool _IsRunnable;
		private string _Owner;
		private string _CategoryFullName;
		private Guid _CategoryId;
		private DateTime _StartTime;
		private DateTime _EndTime;
		private int _SubTestCount;
		private int _SubTestPass;
		private bool _WhUploadComplete;
	}
}
