/*
 * Holds one row linking a node Guid to an ancestor Guid at an integer level, as plain get/set
 * properties with no validation, and renders the three values as one line for display.
 */
using System;

namespace PelteMex.Data.IntegrationDB
{
	/// <summary>
	/// This is a class that represents a row in the 'dbo.tbl_node_ancestors' table.
	/// </summary>
	[Serializable]
	public abstract class tbl_node_ancestorsRow_Base
	{
		#region member variable list
		private Guid         _id;
		private Guid         _ancestor;
		private int          _level;
		#endregion

		#region constructors
		public tbl_node_ancestorsRow_Base()
		{
		}
		#endregion

		#region public properties
		public Guid Id
		{
			get { return _id; }
			set { _id = value; }
		}

		public Guid Ancestor
		{
			get { return _ancestor; }
			set { _ancestor = value; }
		}

		public int Level
		{
			get { return _level; }
			set { _level = value; }
		}
		#endregion

		#region public ToString method
		public override string ToString()
		{
			// Appends each value after its label in column order; the Guids print in their default
			// ToString form.
			System.Text.StringBuilder objStrBld = new System.Text.StringBuilder(GetType().Name);
			objStrBld.Append(':');
			objStrBld.Append("  Id=");
			objStrBld.Append(Id);
			objStrBld.Append("  Ancestor=");
			objStrBld.Append(Ancestor);
			objStrBld.Append("  Level=");
			objStrBld.Append(Level);
			return objStrBld.ToString();
		}
		#endregion
	}
}
