/*
 * Holds a byte resource type and a string resource name as plain get/set properties on an
 * abstract, serializable base, and renders them for display through ToString.
 */
using System.Text;

namespace PelteMex.Data.CodeDB {
    [System.Serializable]
    public abstract class tbl_PermissionNoInheritRow_Base {
        private byte _resourceType;
        private string _resourceName;
        public tbl_PermissionNoInheritRow_Base() {}
        public byte ResourceType {
            get { return _resourceType; }
            set { _resourceType = value; }
        }
        public string ResourceName {
            get { return _resourceName; }
            set { _resourceName = value; }
        }
        /// <summary>
        /// Starts from GetType().Name so a subclass's own name heads the text, e.g. "Sub:
        /// ResourceType=2  ResourceName=abc"; a null ResourceName adds nothing after its label.
        /// </summary>
        public override string ToString() {
            StringBuilder builder = new StringBuilder(GetType().Name);
            builder.Append(':');
            builder.Append("  ResourceType=");
            builder.Append(ResourceType);
            builder.Append("  ResourceName=");
            builder.Append(ResourceName);
            return builder.ToString();
        }
    }
}
