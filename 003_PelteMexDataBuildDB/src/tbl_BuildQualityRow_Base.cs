using System;
namespace PelteMex.Data.BuildDB
{
	/// <summary>
	/// Strongly-typed collection for the tbl_BuildQualityRow class.
	/// </summary>
	[Serializable]
	public abstract class tbl_BuildQualityRow_Base
	{
		/// <summary>
		/// QualityId reads 0 until assigned; nothing here checks it against other rows.
		/// </summary>
		private int _QualityId;
		/// <summary>
		/// TeamProject and Quality may be null; the setters store whatever is given.
		/// </summary>
		private string _TeamProject;
		private string _Quality;
		/// <summary>
		/// Both flags start false, so a new row reads as neither deleted nor verified until set.
		/// </summary>
		private bool _Deleted;
		private bool _Verified;
		
		/// <summary>
		/// Constructs a new instance of the <see cref="tbl_BuildQualityRow_Base"/> class.
		/// </summary>
		public tbl_BuildQualityRow_Base()
		{
		}

		
		
		/// <summary>
		/// Gets or sets the value for QualityId.
		/// </summary>
		public int QualityId
		{
			get { return _QualityId; }
			
			set { _QualityId = value; }
		}
		
		/// <summary>
		/// Gets or sets the value for TeamProject.
		/// </summary>
		public string TeamProject
		{
			get { return _TeamProject; }
			
			set { _TeamProject = value; }
		}
		
		/// <summary>
		/// Gets or sets the value for Quality.
		/// </summary>
		public string Quality
		{
			get { return _Quality; }
			
			set { _Quality = value; }
		}
		
		/// <summary>
		/// Gets or sets the value for Deleted.
		/// </summary>
		public bool Deleted
		{
			get { return _Deleted; }
			
			set { _Deleted = value; }
		}
		
		/// <summary>
		/// Gets or sets the value for Verified.
		/// </summary>
		public bool Verified
		{
			get { return _Verified; }
			
			set { _Verified = value; }
		}
		

		
	}
}
