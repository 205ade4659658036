/*
 * Holds the fields of one row on an abstract, serializable base, including two nullable columns, a
 * target item id and a lock status. Each of these pairs a value field with a flag that starts
 * true, so a new row reads as database null until its value is set. Reading either value while its
 * flag is set throws, and ToString checks the flags first so that printing a row never throws.
 */
using System;
using System.Text;

namespace PelteMex.Data.CodeDB {
    [Serializable]
    public abstract class tbl_tmpBranchRow_Base {
        private int _spId;
        private int _sourceItemId;
        private int _targetItemId;
        private int _sourceVersionFrom;
        private string _sourceServerItem;
        private string _targetServerItem;
        private byte _lockStatus;
        private string _extension;
        /// <summary>
        /// Both flags start true, so TargetItemId and LockStatus count as null from construction
        /// until assigned.
        /// </summary>
        private bool _targetItemIdNull= true;
        private bool _lockStatusNull= true;
        public tbl_tmpBranchRow_Base() {}
        public int SpId {
            get { return _spId; }
            set { _spId = value; }
        }
        public int SourceItemId {
            get { return _sourceItemId; }
            set { _sourceItemId = value; }
        }
        /// <summary>
        /// The getter refuses to return the stored int while the row marks it as null, so callers
        /// must check IsTargetItemIdNull first.
        /// </summary>
        public int TargetItemId {
            get {
                if(IsTargetItemIdNull) {
                    throw new InvalidOperationException("Cannot get value because it is DBNull.");
                }
                return _targetItemId;
            }
            // Assigning any value, zero included, clears the null flag.
            set { 
                _targetItemIdNull= false;
                _targetItemId= value;
            }
        }
        /// <summary>
        /// Setting this to true leaves the old stored value in place, and setting it to false by
        /// hand exposes whatever was stored last, or 0 on a new row.
        /// </summary>
        public bool IsTargetItemIdNull {
            get { return _targetItemIdNull; }
            set { _targetItemIdNull= value; }
        }
        public int SourceVersionFrom {
            get { return _sourceVersionFrom; }
            set { _sourceVersionFrom = value; }
        }
        public string SourceServerItem {
            get { return _sourceServerItem; }
            set { _sourceServerItem = value; }
        }
        public string TargetServerItem {
            get { return _targetServerItem; }
            set { _targetServerItem = value; }
        }
        /// <summary>
        /// Follows the same null-flag pattern as TargetItemId: the getter throws while
        /// IsLockStatusNull is true, and the setter clears the flag.
        /// </summary>
        public byte LockStatus {
            get {
                if(IsLockStatusNull) {
                    throw new InvalidOperationException("Cannot get value because it is DBNull.");
                }
                return _lockStatus;
            }
            set { 
                _lockStatusNull= false;
                _lockStatus= value;
            }
        }
        public bool IsLockStatusNull {
            get { return _lockStatusNull; }
            set { _lockStatusNull= value; }
        }
        public string Extension {
            get { return _extension; }
            set { _extension = value; }
        }
        public override string ToString() {
            StringBuilder builder = new StringBuilder(GetType().Name);
            builder.Append(':');
            builder.Append("  SpId=");
            builder.Append(SpId);
            builder.Append("  SourceItemId=");
            builder.Append(SourceItemId);
            builder.Append("  TargetItemId=");
            // Tests the flag before calling the throwing getter. The cast to object gives both
            // branches of the conditional a common type, so a null value prints as "<NULL>" and a
            // set one as its number.
            builder.Append(IsTargetItemIdNull ? (object)"<NULL>" : TargetItemId);
            builder.Append("  SourceVersionFrom=");
            builder.Append(SourceVersionFrom);
            builder.Append("  SourceServerItem=");
            builder.Append(SourceServerItem);
            builder.Append("  TargetServerItem=");
            builder.Append(TargetServerItem);
            builder.Append("  LockStatus=");
            builder.Append(IsLockStatusNull ? (object)"<NULL>" : LockStatus);
            builder.Append("  Extension=");
            builder.Append(Extension);
            return builder.ToString();
        }
    }
}
