/*
 * Holds one project record: an int Pid, a Uri string and a nullable Uri_hash. Uri_hash pairs an
 * int field with a null flag that starts true. Setting Uri_hash clears the flag, and reading it
 * while the flag is set throws InvalidOperationException, so check IsUri_hashNull first. ToString
 * prints <NULL> for a null hash.
 */
using System;
using System.Text;
using PelteMex.Data.IntegrationDB;

namespace PelteMex.Data.IntegrationDB
{
	#region tbl_security_projectsRow_Base

	[Serializable]
	public abstract class tbl_security_projectsRow_Base
	{
	#region Constructors

		public tbl_security_projectsRow_Base()
		{
		}

	#endregion
	#region Properties

		public int Pid
		{
			get { return _pid; }
			set { _pid = value; }
		}
		public string Uri
		{
			get { return _uri; }
			set { _uri = value; }
		}
		public int Uri_hash
		{
			get
			{
				if(IsUri_hashNull)
					throw new System.InvalidOperationException("Cannot get value because it is DBNull.");
				return _uri_hash;
			}
			set
			{
				_uri_hashNull = false;
				_uri_hash = value;
			}
		}
		/// <summary>
		/// Setting this back to true hides the stored hash without resetting it.
		/// </summary>
		public bool IsUri_hashNull
		{
			get { return _uri_hashNull; }
			set { _uri_hashNull = value; }
		}

	#endregion

	#region ToString()

	public override string ToString()
	{
		StringBuilder data = new StringBuilder(GetType().Name);
		data.Append(':');
					data.Append("  Pid=");		data.Append(Pid);
					data.Append("  Uri=");		data.Append(Uri);
					data.Append("  Uri_hash=");	data.Append(IsUri_hashNull ? "<NULL>" : ((object) Uri_hash).ToString());
	
		return data.ToString();
	}
	#endregion


		#region Private Members

		private int _pid;
		private string _uri;
		private int _uri_hash;
		private bool _uri_hashNull = true;

		#endregion

	} // tbl_security_projectsRow_Base


	#endregion
} // end namespace
