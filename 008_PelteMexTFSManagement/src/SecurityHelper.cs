/*
 * Copies matching security objects and their access-control rows from the integration database
 * into the management database, stamping every copied row with the caller's numeric value as its
 * transaction id. SaveNodeSecurityForProject selects the objects and inserts a copy of each, then
 * calls SavePermissionsForObject with that object's oid to copy its ACL rows under the same
 * transaction id.
 */
using System;
using PelteMex.Data.IntegrationDB;
using PelteMex.Data.ManagementDB;

namespace PelteMex.TFS.Management {
    public class SecurityObjectInfo {
        internal int SecurityObjectNumericValue;
        /// <summary>
        /// Unless the caller sets these, the lookup searches for class "NONE" and object ids
        /// containing "NONE".
        /// </summary>
        internal string SercurityObjectType = "NONE";
        internal string SercurityObjectStringValue = "NONE";
        public SecurityObjectInfo() {
        }
    }
    internal static class SecurityHelper {
        public static void SaveNodeSecurityForProject(ref TfsIntegration integrationDB, ref TFSDB managementDB, SecurityObjectInfo info) {
            // The surrounding % wildcards make this a substring match on object_id, while class_id
            // must match exactly.
            tbl_security_objectsRow[] securityObjects = integrationDB.tbl_security_objectsCollection.GetAsArray(string.Format("object_id Like '%{0}%' AND class_id = '{1}'", EscapeFilterValue(info.SercurityObjectStringValue), EscapeFilterValue(info.SercurityObjectType)), null);
            Objects_SecurityRow newObject;
            foreach (tbl_security_objectsRow sec in securityObjects) {
                newObject = new Objects_SecurityRow();
                newObject.Class_id = sec.Class_id;
                // Inherits and Oid_hash are copied only when present, so a null source leaves the
                // new row's default.
                if (!sec.IsInheritsNull) {
                    newObject.Inherits = sec.Inherits;
                }
                if (!sec.IsOid_hashNull) {
                    newObject.Oid_hash = sec.Oid_hash;
                }
                newObject.Object_id = sec.Object_id;
                newObject.Oid = sec.Oid;
                newObject.Pid = sec.Pid;
                newObject.TransactionId = info.SecurityObjectNumericValue;
                managementDB.Objects_SecurityCollection.Insert(newObject);
                SavePermissionsForObject(ref integrationDB, ref managementDB, newObject.Oid, newObject.TransactionId);
            }
        }
        private static void SavePermissionsForObject(ref TfsIntegration integrationDB, ref TFSDB managementDB, int objectId, int transactionId) {
            // The oid is an int, so it goes into the filter unquoted and needs no escaping.
            tbl_security_aclsRow[] securityObjects = integrationDB.tbl_security_aclsCollection.GetAsArray(string.Format("oid = {0}", objectId), null);
            PermissionsRow newObject;
            foreach (tbl_security_aclsRow acl in securityObjects) {
                newObject = new PermissionsRow();
                newObject.Aceid = acl.Aceid;
                newObject.Action_id = acl.Action_id;
                newObject.Deleted = acl.Deleted;
                newObject.Deny = acl.Deny;
                newObject.Oid = acl.Oid;
                newObject.Sequence_id = acl.Sequence_id;
                newObject.Sid = acl.Sid;
                newObject.TransactionId = transactionId;
                managementDB.PermissionsCollection.Insert(newObject);
            }
        }
        private static string EscapeFilterValue(string value) {
            // Doubling quotes keeps the value inside its filter literal, so O'Brien becomes
            // O''Brien; null is returned unchanged.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
