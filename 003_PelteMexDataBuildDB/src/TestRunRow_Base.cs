/*
 * Holds the values of one test run in memory as private fields behind get/set properties, and the
 * properties add no logic of their own. The class is abstract and serializable, and TestRunRow is
 * the concrete subclass to create. The constructor assigns nothing, so an unset member keeps its
 * default: null for strings, zero for counts, false for flags and DateTime.MinValue for dates.
 */
using System;

namespace PelteMex.Data.BuildDB
{
	/// <summary>
	/// Base class for <see cref="TestRunRow_Base"/>.
	/// </summary>
	[Serializable]
	public abstract class TestRunRow_Base
	{
		/// <summary>
		/// Because of [Serializable], the runtime serializer writes these private fields by name,
		/// so renaming or retyping a field changes the serialized form that earlier data was
		/// written in.
		/// </summary>
		private Guid _RunId;
		private string _Name;
		private string _FileStorage;
		/// <summary>
		/// The eight test counters are independent ints, and no setter checks that they are
		/// non-negative or that the outcome counts add up to TestsTotal, so callers keep them
		/// consistent.
		/// </summary>
		private int _TestsTotal;
		private int _TestsExecuted;
		private int _TestsPassed;
		private int _TestsCompleted;
		private int _TestsFailed;
		private int _TestsNotRun;
		private int _TestsInconclusive;
		private int _TestsAborted;
		private string _RunUser;
		private string _PublishUser;
		/// <summary>
		/// These dates are non-nullable, so a step that never happened reads as DateTime.MinValue
		/// and cannot be told apart from a date that was really stored as that value.
		/// </summary>
		private DateTime _DateCreated;
		private DateTime _DateQueued;
		private DateTime _DateStarted;
		private DateTime _DateFinished;
		private DateTime _DatePublished;
		/// <summary>
		/// The three flags start as false, so a new row reports no coverage, not passed and upload
		/// not complete until they are set.
		/// </summary>
		private bool _RunHasCoverage;
		private bool _RunPassed;
		private bool _WhUploadComplete;
		/// <summary>
		/// BuildId and PlatformFlavorId are plain ints, and nothing here checks that they refer to
		/// an existing build or flavor.
		/// </summary>
		private int _BuildId;
		private string _BuildUri;
		private string _TeamProject;
		private int _PlatformFlavorId;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public TestRunRow_Base()
		{
		}


		/// <summary>
		/// RunId.
		/// </summary>
		public Guid RunId 
		{
			get {return _RunId;}
			set {_RunId = value;}
		}
		
		/// <summary>
		/// Name.
		/// </summary>
		public string Name 
		{
			get {return _Name;}
			set {_Name = value;}
		}
		
		/// <summary>
		/// FileStorage.
		/// </summary>
		public string FileStorage 
		{
			get {return _FileStorage;}
			set {_FileStorage = value;}
		}
		
		/// <summary>
		/// TestsTotal.
		/// </summary>
		public int TestsTotal 
		{
			get {return _TestsTotal;}
			// Any int is stored, including zero or negative values, and the other counters are not
			// updated.
			set {_TestsTotal = value;}
		}
		
		/// <summary>
		/// TestsExecuted.
		/// </summary>
		public int TestsExecuted 
		{
			get {return _TestsExecuted;}
			set {_TestsExecuted = value;}
		}
		
		/// <summary>
		/// TestsPassed.
		/// </summary>
		public int TestsPassed 
		{
			get {return _TestsPassed;}
			set {_TestsPassed = value;}
		}
		
		/// <summary>
		/// TestsCompleted.
		/// </summary>
		public int TestsCompleted 
		{
			get {return _TestsCompleted;}
			set {_TestsCompleted = value;}
		}
		
		/// <summary>
		/// TestsFailed.
		/// </summary>
		public int TestsFailed 
		{
			get {return _TestsFailed;}
			set {_TestsFailed = value;}
		}
		
		/// <summary>
		/// TestsNotRun.
		/// </summary>
		public int TestsNotRun 
		{
			// Set separately from TestsExecuted, so a change to one does not change the other.
			get {return _TestsNotRun;}
			set {_TestsNotRun = value;}
		}
		
		/// <summary>
		/// TestsInconclusive.
		/// </summary>
		public int TestsInconclusive 
		{
			get {return _TestsInconclusive;}
			set {_TestsInconclusive = value;}
		}
		
		/// <summary>
		/// TestsAborted.
		/// </summary>
		public int TestsAborted 
		{
			get {return _TestsAborted;}
			set {_TestsAborted = value;}
		}
		
		/// <summary>
		/// RunUser.
		/// </summary>
		public string RunUser 
		{
			get {return _RunUser;}
			set {_RunUser = value;}
		}
		
		/// <summary>
		/// PublishUser.
		/// </summary>
		public string PublishUser 
		{
			get {return _PublishUser;}
			set {_PublishUser = value;}
		}
		
		/// <summary>
		/// DateCreated.
		/// </summary>
		public DateTime DateCreated 
		{
			get {return _DateCreated;}
			set {_DateCreated = value;}
		}
		
		/// <summary>
		/// DateQueued.
		/// </summary>
		public DateTime DateQueued 
		{
			get {return _DateQueued;}
			// The setters impose no order among DateCreated, DateQueued, DateStarted, DateFinished
			// and DatePublished, so a later stage may hold an earlier time.
			set {_DateQueued = value;}
		}
		
		/// <summary>
		/// DateStarted.
		/// </summary>
		public DateTime DateStarted 
		{
			get {return _DateStarted;}
			set {_DateStarted = value;}
		}
		
		/// <summary>
		/// DateFinished.
		/// </summary>
		public DateTime DateFinished 
		{
			get {return _DateFinished;}
			set {_DateFinished = value;}
		}
		
		/// <summary>
		/// DatePublished.
		/// </summary>
		public DateTime DatePublished 
		{
			get {return _DatePublished;}
			set {_DatePublished = value;}
		}
		
		/// <summary>
		/// RunHasCoverage.
		/// </summary>
		public bool RunHasCoverage 
		{
			get {return _RunHasCoverage;}
			// Setting this does not read or change FileStorage or any other member.
			set {_RunHasCoverage = value;}
		}
		
		/// <summary>
		/// RunPassed.
		/// </summary>
		public bool RunPassed 
		{
			get {return _RunPassed;}
			// Kept apart from the counters: it can be true while TestsFailed is above zero,
			// because nothing derives one from the other.
			set {_RunPassed = value;}
		}
		
		/// <summary>
		/// WhUploadComplete.
		/// </summary>
		public bool WhUploadComplete 
		{
			get {return _WhUploadComplete;}
			set {_WhUploadComplete = value;}
		}
		
		/// <summary>
		/// BuildId.
		/// </summary>
		public int BuildId 
		{
			get {return _BuildId;}
			set {_BuildId = value;}
		}
		
		/// <summary>
		/// BuildUri.
		/// </summary>
		public string BuildUri 
		{
			get {return _BuildUri;}
			set {_BuildUri = value;}
		}
		
		/// <summary>
		/// TeamProject.
		/// </summary>
		public string TeamProject 
		{
			get {return _TeamProject;}
			set {_TeamProject = value;}
		}
		
		/// <summary>
		/// PlatformFlavorId.
		/// </summary>
		public int PlatformFlavorId 
		{
			get {return _PlatformFlavorId;}
			// Last member, and it has the same plain store-and-return behaviour as the rest.
			set {_PlatformFlavorId = value;}
		}
	}
}
