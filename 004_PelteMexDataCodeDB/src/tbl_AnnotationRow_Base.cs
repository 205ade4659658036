/*
 * Holds one tbl_Annotation record as plain settable properties. ResourceId and VersionFrom are
 * nullable columns, each tracked by a paired flag that starts true; the value setter clears the
 * flag, and the getter throws while the flag is set. ToString writes every field on one line and
 * checks those flags first, so a null column prints as <NULL> instead of throwing.
 */
using System;

namespace PelteMex.Data.CodeDB {
	/// <summary>
	/// Represents a record of the 'tbl_Annotation' table.
	/// </summary>
	[Serializable]
	public abstract class tbl_AnnotationRow_Base {

		/// <summary>
		/// Constructs a new instance.
		/// </summary>
		public tbl_AnnotationRow_Base () {
		} //tbl_AnnotationRow

		#region Members

		private int _identityId;
		public int IdentityId {
			get { return _identityId; }
			set { _identityId = value; }
		} //IdentityId

		private System.DateTime _modifiedDate;
		public System.DateTime ModifiedDate {
			get { return _modifiedDate; }
			set { _modifiedDate = value; }
		} //ModifiedDate

		private string _annotationName;
		public string AnnotationName {
			get { return _annotationName; }
			set { _annotationName = value; }
		} //AnnotationName

		private string _annotationValue;
		public string AnnotationValue {
			get { return _annotationValue; }
			set { _annotationValue = value; }
		} //AnnotationValue

		private string _comment;
		public string Comment {
			get { return _comment; }
			set { _comment = value; }
		} //Comment

		/// <summary>
		/// Starts true, so a freshly built row reports ResourceId as null until something assigns
		/// it, and reading ResourceId before then throws InvalidOperationException.
		/// </summary>
		private bool _resourceIdNull = true;
		private int _resourceId;
		public int ResourceId {
			get {
				if (IsResourceIdNull)
					throw new InvalidOperationException("Cannot get value because it is DBNull.");

				return _resourceId;
			}
			set {
				_resourceIdNull = false;
				_resourceId = value;
			}
		} //ResourceId

		/// <summary>
		/// Setting this to true hides the stored number without clearing it: after ResourceId = 5
		/// and then IsResourceIdNull = true, the getter throws, and setting the flag back to false
		/// returns 5 again.
		/// </summary>
		public bool IsResourceIdNull {
			get { return _resourceIdNull; }
			set { _resourceIdNull = value; }
		} //IsResourceIdNull

		private bool _versionFromNull = true;
		private int _versionFrom;
		public int VersionFrom {
			get {
				if (IsVersionFromNull)
					throw new InvalidOperationException("Cannot get value because it is DBNull.");

				return _versionFrom;
			}
			set {
				_versionFromNull = false;
				_versionFrom = value;
			}
		} //VersionFrom

		public bool IsVersionFromNull {
			get { return _versionFromNull; }
			set { _versionFromNull = value; }
		} //IsVersionFromNull
		#endregion //Members

		#region Methods

		/// <summary>
		/// Returns a string representation of this instance.
		/// </summary>
		/// <returns>A string representation of this instance.</returns>
		public override string ToString () {
			System.Text.StringBuilder ret = new System.Text.StringBuilder(GetType().Name);
			ret.Append(':');
			ret.Append("  IdentityId=");
			ret.Append(IdentityId);
			ret.Append("  ModifiedDate=");
			ret.Append(ModifiedDate);
			ret.Append("  AnnotationName=");
			ret.Append(AnnotationName);
			ret.Append("  AnnotationValue=");
			ret.Append(AnnotationValue);
			ret.Append("  Comment=");
			ret.Append(Comment);
			ret.Append("  ResourceId=");
			// The flag is tested before the getter runs, because reading a null ResourceId would
			// throw; an unset row gives "ResourceId=<NULL>", and one with ResourceId = 7 gives
			// "ResourceId=7".
			ret.Append(IsResourceIdNull ? "<NULL>" : ResourceId.ToString());
			ret.Append("  VersionFrom=");
			ret.Append(IsVersionFromNull ? "<NULL>" : VersionFrom.ToString());
			return ret.ToString();
		} //ToString
		#endregion Methods

	} //class tbl_AnnotationRow_Base

} //namespace PelteMex.Data.CodeDB
