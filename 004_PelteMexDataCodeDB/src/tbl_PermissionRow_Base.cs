/*
 * Holds a byte resource type, a string resource name, an integer identity id and two integer
 * permission values as independent get/set properties on an abstract, serializable base. No
 * property checks or links its value to another, so any combination can be stored, and ToString
 * lists all five values for display.
 */
using System.Text;

namespace PelteMex.Data.CodeDB {
    [System.Serializable]
    public abstract class tbl_PermissionRow_Base {
        private byte _resourceType;
        private string _resourceName;
        private int _identityId;
        /// <summary>
        /// Kept as a separate field from the deny value; nothing here reconciles the two when both
        /// are set.
        /// </summary>
        private int _allowPermission;
        private int _denyPermission;
        public tbl_PermissionRow_Base() {}
        public byte ResourceType {
            get { return _resourceType; }
            set { _resourceType = value; }
        }
        public string ResourceName {
            get { return _resourceName; }
            set { _resourceName = value; }
        }
        public int IdentityId {
            get { return _identityId; }
            set { _identityId = value; }
        }
        public int AllowPermission {
            get { return _allowPermission; }
            set { _allowPermission = value; }
        }
        public int DenyPermission {
            get { return _denyPermission; }
            set { _denyPermission = value; }
        }
        /// <summary>
        /// Appends the fields in declaration order after the runtime type name, e.g. "Sub:
        /// ResourceType=1  ResourceName=x  IdentityId=7  AllowPermission=4  DenyPermission=0"; a
        /// null ResourceName prints only its label.
        /// </summary>
        public override string ToString() {
            StringBuilder builder = new StringBuilder(GetType().Name);
            builder.Append(':');
            builder.Append("  ResourceType=");
            builder.Append(ResourceType);
            builder.Append("  ResourceName=");
            builder.Append(ResourceName);
            builder.Append("  IdentityId=");
            builder.Append(IdentityId);
            builder.Append("  AllowPermission=");
            builder.Append(AllowPermission);
            builder.Append("  DenyPermission=");
            builder.Append(DenyPermission);
            return builder.ToString();
        }
    }
}
