/*
 * Stores one record's SpId, Sid and Used values. Used is nullable and guarded by a flag that
 * starts true, so reading Used on a new object throws until it is assigned.
 */
using System;
using System.Text;
using System.Data.Common;

namespace PelteMex.Data.IntegrationDB
{
	/// <summary>
	/// Base class for the tbl_tmp_security_deleted_identitiesRow business object.
	/// </summary>
	[Serializable()]
	public abstract class tbl_tmp_security_deleted_identitiesRow_Base
	{
		private int _spId;
		private string _sid;
		private bool _used;
		private bool _usedNull = true;

		#region Constructors

		public tbl_tmp_security_deleted_identitiesRow_Base()
		{
		}

		#endregion

		#region Public Properties

		public int SpId
		{
			get { return _spId; }
			set { _spId = value; }
		}

		public string Sid
		{
			get { return _sid; }
			set { _sid = value; }
		}

		public bool Used
		{
			get
			{
				// The check comes before the read because _used defaults to false, which could not
				// otherwise be told apart from a null column.
				if (this.IsUsedNull)
					throw new InvalidOperationException("Cannot get value because it is DBNull.");
				return _used;
			}
			set
			{
				_usedNull = false;
				_used = value;
			}
		}

		public bool IsUsedNull
		{
			get { return _usedNull; }
			set { _usedNull = value; }
		}

		#endregion

		public override string ToString()
		{
			StringBuilder stringBuilder = new StringBuilder(this.GetType().Name);
			stringBuilder.Append(':');
			stringBuilder.Append("  SpId=").Append(SpId);
			stringBuilder.Append("  Sid=").Append(Sid);
			// Tests the flag first so ToString never throws; a null Used prints as <NULL>.
			stringBuilder.Append("  Used=").Append(IsUsedNull ? (object) "<NULL>" : Used);
			return stringBuilder.ToString();
		}
	}
}
