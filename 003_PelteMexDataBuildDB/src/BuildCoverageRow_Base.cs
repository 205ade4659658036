/*
 * Serializable data holder for one coverage record: assembly signature and name, build id and URI,
 * creation time, line and block coverage counts, a platform flavor id and the WhUploadComplete
 * flag. Each value is a plain get/set property over a private field, with no validation or side
 * effects.
 */
using System;

namespace PelteMex.Data.BuildDB
{
	/// <summary>
	/// Binary and similar formatters persist the twelve private fields below, so renaming or
	/// retyping a field changes the serialized shape for the derived row as well.
	/// </summary>
	[Serializable]
	public abstract class BuildCoverageRow_Base
	{
		/// <summary>
		/// Sets nothing: strings start null, numbers zero, bools false, the Guid empty and Created
		/// DateTime.MinValue until assigned.
		/// </summary>
		public BuildCoverageRow_Base() {}

		public Guid AssemblySignature { get { return _AssemblySignature; } set { _AssemblySignature = value; } }
		public int BuildId { get { return _BuildId; } set { _BuildId = value; } }
		public string BuildUri { get { return _BuildUri; } set { _BuildUri = value; } }
		public string AssemblyName { get { return _AssemblyName; } set { _AssemblyName = value; } }
		public DateTime Created { get { return _Created; } set { _Created = value; } }
		/// <summary>
		/// The three line counts and the two block counts are stored independently; no setter
		/// checks that they are non-negative or that they add up.
		/// </summary>
		public int LinesCovered { get { return _LinesCovered; } set { _LinesCovered = value; } }
		public int LinesPartiallyCovered { get { return _LinesPartiallyCovered; } set { _LinesPartiallyCovered = value; } }
		public int LinesNotCovered { get { return _LinesNotCovered; } set { _LinesNotCovered = value; } }
		public int BlocksCovered { get { return _BlocksCovered; } set { _BlocksCovered = value; } }
		public int BlocksNotCovered { get { return _BlocksNotCovered; } set { _BlocksNotCovered = value; } }
		public int PlatformFlavorId { get { return _PlatformFlavorId; } set { _PlatformFlavorId = value; } }
		public bool WhUploadComplete { get { return _WhUploadComplete; } set { _WhUploadComplete = value; } }

		private Guid _AssemblySignature;
		private int _BuildId;
		private string _BuildUri;
		private string _AssemblyName;
		private DateTime _Created;
		private int _LinesCovered;
		private int _LinesPartiallyCovered;
		private int _LinesNotCovered;
		private int _BlocksCovered;
		private int _BlocksNotCovered;
		private int _PlatformFlavorId;
		private bool _WhUploadComplete;
	}
}
