/*
 * Holds one lock record as five independent fields, each exposed through a get/set property that
 * stores values without checks, and renders them all as one line of text. Nothing is validated or
 * computed; the fields keep their defaults (null or zero) until set.
 */
using System.Data.SqlTypes;
using System.Text;

namespace PelteMex.Data.CodeDB
{
  /// <summary>
  /// The base class for <see cref="tbl_LockRow"/> that
  /// carries the majority of it's public interface and
  /// mapping data for the table it's mapped to.
  /// </summary>
  [System.Serializable]
  public abstract class tbl_LockRow_Base
  {
    public tbl_LockRow_Base()
    {}


    #region Public Properties
    /// <summary>
    /// May stay null; ToString then writes the label with nothing after it.
    /// </summary>
    private string _fullPath;
    public string FullPath
    {
    	get { return _fullPath; }
      set { _fullPath = value; }
    }

    private int _workspaceId;
    public int WorkspaceId
    {
    	get { return _workspaceId; }
      set { _workspaceId = value; }
    }

    private byte _lockStatus;
    public byte LockStatus
    {
    	get { return _lockStatus; }
      set { _lockStatus = value; }
    }

    private byte _lockType;
    public byte LockType
    {
    	get { return _lockType; }
      set { _lockType = value; }
    }

    private int _pendingChangeId;
    public int PendingChangeId
    {
    	get { return _pendingChangeId; }
      set { _pendingChangeId = value; }
    }
    #endregion

    #region ToString()

    public override string ToString()
    {
      // GetType() gives the runtime type, so a tbl_LockRow instance prints "tbl_LockRow:" rather
      // than the abstract base name.
      StringBuilder buffer = new StringBuilder(this.GetType().Name);
      buffer.Append(':');

      buffer.Append("  FullPath=");
      buffer.Append(FullPath);

      buffer.Append("  WorkspaceId=");
      buffer.Append(WorkspaceId);

      buffer.Append("  LockStatus=");
      // Byte fields print as decimal numbers, for example 2 becomes "LockStatus=2".
      buffer.Append(LockStatus);

      buffer.Append("  LockType=");
      buffer.Append(LockType);

      buffer.Append("  PendingChangeId=");
      buffer.Append(PendingChangeId);


      return buffer.ToString();
    }

    #endregion
  }
}
