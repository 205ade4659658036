/*
 * A serializable base row that holds two integer IDs, AboveID and BelowID, through plain get and
 * set properties. ToString prints both values after the runtime type name.
 */
using System;
using System.Text;
using System.Xml.Serialization;

namespace PelteMex.Data.WorkItemDB
{
	[Serializable]
	public abstract class TreeIDPairsRow_Base
	{
		#region Variables

		private int _aboveID;
		private int _belowID;

		#endregion

		#region Constructors

		public TreeIDPairsRow_Base()
		{
		}

		#endregion

		#region Properties

		public int AboveID
		{
			get { return _aboveID; }
			set { _aboveID = value; }
		}

		public int BelowID
		{
			get { return _belowID; }
			set { _belowID = value; }
		}

		#endregion

		#region Methods

		public override string ToString()
		{
			// GetType() gives the runtime type, so a derived type prints its own name; for a
			// derived type named Pair holding 1 and 2 the result is "Pair:  AboveID=1  BelowID=2".
			StringBuilder stringBuilder = new StringBuilder(GetType().Name);
			stringBuilder.Append(':');
			stringBuilder.Append("  AboveID=" + AboveID);
			stringBuilder.Append("  BelowID=" + BelowID);
			return stringBuilder.ToString();
		}

		#endregion
	} // End of class

} // End of namespace
