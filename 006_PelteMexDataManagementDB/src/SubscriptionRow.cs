using System;

namespace PelteMex.Data.ManagementDB
{
  /// <summary>
  /// Encapsulates a DataRow of type Subscription.
  /// </summary>
  [Serializable]
  public class SubscriptionRow : SubscriptionRow_Base
  {
    /// <summary>
    /// Create a new instance.
    /// </summary>
    public SubscriptionRow()
    {
    }
  }
}
