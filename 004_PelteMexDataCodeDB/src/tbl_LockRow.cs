using System;
using System.Data.SqlTypes;

namespace PelteMex.Data.CodeDB
{
  /// <summary>
  /// Represents a record of the <c>tbl_Lock</c> table.
  /// </summary>
  [Serializable()]
  public class tbl_LockRow : tbl_LockRow_Base
  {
    public tbl_LockRow() : base()
    {}
  }
}
