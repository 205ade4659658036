namespace PelteMex.Data.WorkItemDB
{
	using System;
	using System.Text;

	/// <summary>
	/// Base implementation of a Row class for the LocalHighwaters table.  Modify the Row class instead.
	/// </summary>
	[Serializable()]
	public abstract class LocalHighwatersRow_Base
	{
		/// <summary>
		/// ExtID is the only identifying field on this row; nothing here enforces uniqueness.
		/// </summary>
		private int _extID;
		private int _localEdgeHighwater;
		/// <summary>
		/// The byte-array highwaters are held by reference, so a caller that changes an array after
		/// setting it also changes the row.
		/// </summary>
		private byte[] _crossEdgeHighwater;
		private byte[] _localChildHighwater;
		private byte[] _crossChildHighwater;

		/// <summary>
		/// Initializes a new instance of the LocalHighwatersRow_Base class.
		/// </summary>
		public LocalHighwatersRow_Base()
		{
		}

		public int ExtID
		{
			get { return _extID; }
			set { _extID = value; }
		}
		public int LocalEdgeHighwater
		{
			get { return _localEdgeHighwater; }
			set { _localEdgeHighwater = value; }
		}
		public byte[] CrossEdgeHighwater
		{
			get { return _crossEdgeHighwater; }
			set { _crossEdgeHighwater = value; }
		}
		public byte[] LocalChildHighwater
		{
			get { return _localChildHighwater; }
			set { _localChildHighwater = value; }
		}
		public byte[] CrossChildHighwater
		{
			get { return _crossChildHighwater; }
			set { _crossChildHighwater = value; }
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			// Only ExtID and LocalEdgeHighwater are written out; the three byte-array highwaters
			// are left out of the text, so two rows that differ only in those arrays print the
			// same.
			StringBuilder buffer = new StringBuilder(this.GetType().Name);
			buffer.Append(':');
			buffer.Append("  ExtID=");
			buffer.Append(this.ExtID);
			buffer.Append("  LocalEdgeHighwater=");
			buffer.Append(this.LocalEdgeHighwater);
			return buffer.ToString();
		}
	}

	/// <summary>
	/// This derived class and its base are both marked serializable; the attribute is not
	/// inherited, so each class in the type chain carries its own mark.
	/// </summary>
	[Serializable()]
	public class LocalHighwatersRow : LocalHighwatersRow_Base
	{
		/// <summary>
		/// Initializes a new instance of the LocalHighwatersRow class.
		/// </summary>
		public LocalHighwatersRow()
		{
		}
	}
}
