/*
 * Holds a single integer path index on an abstract, serializable base, with a ToString showing the
 * runtime type name and that index.
 */
using System.Text;

namespace PelteMex.Data.CodeDB {
    [System.Serializable]
    public abstract class tbl_SeparatorIndexRow_Base {
        private int _pathIndex;
        public tbl_SeparatorIndexRow_Base() {}
        public int PathIndex {
            get { return _pathIndex; }
            set { _pathIndex = value; }
        }
        public override string ToString() {
            StringBuilder builder = new StringBuilder(GetType().Name);
            builder.Append(':');
            builder.Append("  PathIndex=");
            builder.Append(PathIndex);
            return builder.ToString();
        }
    }
}
