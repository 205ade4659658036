/*
 * Holds one pair of integer IDs plus a TransactionID as a serializable in-memory record, with
 * plain properties over private fields and a ToString that prints all three. None of the fields
 * has a null flag, so unset values read 0.
 */
using System;

namespace PelteMex.Data.ManagementDB {
	[Serializable]
	public abstract class WorkItemLayoutPairsRow_Base {
		int _aboveID;
		int _belowID;
		int _transactionID;

		public WorkItemLayoutPairsRow_Base() {
		}

		public int AboveID{
			get {
				return _aboveID;
			}
			set {
				_aboveID = value;
			}
		}
		
		public int BelowID{
			get {
				return _belowID;
			}
			set {
				_belowID = value;
			}
		}
		
		public int TransactionID{
			get {
				return _transactionID;
			}
			set {
				_transactionID = value;
			}
		}

		/// <summary>
		/// A fresh WorkItemLayoutPairsRow prints "WorkItemLayoutPairsRow:  AboveID=0  BelowID=0
		/// TransactionID=0".
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder result = new System.Text.StringBuilder(GetType().Name);
			result.Append(":");
			result.Append("  AboveID=");
			result.Append(AboveID);
			result.Append("  BelowID=");
			result.Append(BelowID);
			result.Append("  TransactionID=");
			result.Append(TransactionID);
			return result.ToString();
		}
	}
	
	[Serializable]
	public class WorkItemLayoutPairsRow : WorkItemLayoutPairsRow_Base
	{
		public WorkItemLayoutPairsRow()
		{ }
	}
} // namespace
