using System;

namespace PelteMex.Data.IntegrationDB
{
    /// <summary>
    /// The permissions of one changeset, as TfsIntegration_Base.GetPermissionHash reads them.
    /// </summary>
    [Serializable]
    public class ChangeSetInfo
    {
        /// <summary>
        /// One permission entry: an action, the identity (SID) it applies to, and whether it is allowed.
        /// </summary>
        [Serializable]
        public class ChangeSetPermission
        {
            private int _action;
            private string _identity;
            private bool _allow;

            public int Action
            {
                get { return _action; }
                set { _action = value; }
            }

            public string Identity
            {
                get { return _identity; }
                set { _identity = value; }
            }

            public bool Allow
            {
                get { return _allow; }
                set { _allow = value; }
            }
        }

        private ChangeSetPermission[] _changesetPermissions = new ChangeSetPermission[0];

        public ChangeSetPermission[] ChangesetPermissions
        {
            get { return _changesetPermissions; }
            set { _changesetPermissions = value; }
        }
    }
}
