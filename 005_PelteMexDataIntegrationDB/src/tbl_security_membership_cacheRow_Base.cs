using System;
using PelteMex.Data;

namespace PelteMex.Data.IntegrationDB
{
	/// <summary>
	/// Class <c>Row</c> mapped to table <c>dbo.tbl_security_membership_cache</c>
	/// </summary>	
	[Serializable]
	public abstract class tbl_security_membership_cacheRow_Base
	{
		/// <summary>
		/// Together, container and member make up the composite key used by the collection class.
		/// </summary>
		private string _container;
		private string _member;

		public tbl_security_membership_cacheRow_Base()
		{
		}

		/// <summary>
		/// Gets or sets the value for column <c>container</c> in table 
		/// <c>dbo.tbl_security_membership_cache</c>. 
		/// </summary>
		public string Container
		{
			get { return _container; }
			set { _container = value; }
		}

		/// <summary>
		/// Gets or sets the value for column <c>member</c> in table 
		/// <c>dbo.tbl_security_membership_cache</c>. 
		/// </summary>
		public string Member
		{
			get { return _member; }
			set { _member = value; }
		}

		public override string ToString()
		{
			// A null Container or Member is added as empty text.
			System.Text.StringBuilder sb = new System.Text.StringBuilder(this.GetType().Name);
			sb.Append(':');
			sb.Append("  Container="); sb.Append(Container);
			sb.Append("  Member="); sb.Append(Member);
			return sb.ToString();
		}
	}// End tbl_security_membership_cacheRow_Base class
}// End namespace
