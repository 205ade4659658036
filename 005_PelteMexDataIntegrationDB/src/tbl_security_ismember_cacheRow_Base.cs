/*
 * Holds one cache row as two plain strings, Member and Group, stored as given without checks, and
 * renders them for display through ToString.
 */
using System;
using System.Text;

namespace PelteMex.Data.IntegrationDB
{
	/// <summary>
	/// Encapsulates a row of data from the 'dbo.tbl_security_ismember_cache' table.
	/// </summary>
	[Serializable()]
	public abstract class tbl_security_ismember_cacheRow_Base
	{
		private string _member;
		private string _group;
		
		public tbl_security_ismember_cacheRow_Base()
		{
		}
		
		public string Member
		{
			get { return _member; }
			set { _member = value; }
		}
		
		public string Group
		{
			get { return _group; }
			set { _group = value; }
		}
				
		public override string ToString()
		{
			// Starts from the runtime type name, so a derived row class prints its own name. A
			// null Member or Group appends nothing, leaving output like "Name:  Member=  Group=g".
			StringBuilder result = new StringBuilder(this.GetType().Name);
			result.Append(':');
			result.Append("  Member=");
			result.Append(this.Member);
			result.Append("  Group=");
			result.Append(this.Group);
			return result.ToString();
		}
	}
}
