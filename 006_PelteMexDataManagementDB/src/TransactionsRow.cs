using System;

namespace PelteMex.Data.ManagementDB
{
  /// <summary>
  /// Encapsulates a DataRow of type Transactions.
  /// </summary>
  [Serializable]
  public class TransactionsRow : TransactionsRow_Base
  {
    /// <summary>
    /// Create a new instance.
    /// </summary>
    public TransactionsRow()
    {
    }
  }
}
