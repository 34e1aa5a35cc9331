using System;
using System.Security.AccessControl;
using System.Security.Principal;
using Microsoft.Win32;

namespace Utilities {
    /// <summary>
    /// Static helpers that each build one registry access rule into a new RegistrySecurity object.
    /// </summary>
    public static class RegistryClass {

        #region Registery Rights

        /// <summary>
        /// Lets the Everyone group create subkeys; ContainerInherit carries the rule down to child
        /// keys.
        /// </summary>
        public static void GrantRegCreate() {
            string user = "Everyone";
            RegistrySecurity rs = new RegistrySecurity();
            RegistryAccessRule rule
                                 = new RegistryAccessRule(user,
                                                          RegistryRights.CreateSubKey,
                                                          InheritanceFlags.ContainerInherit,
                                                          PropagationFlags.None,
                                                          AccessControlType.Allow);
            rs.AddAccessRule(rule);
        }

        /// <summary>
        /// Lets the Users group read values, inherited by child keys.
        /// </summary>
        public static void GrantRegQuery() {
            string user = "Users";
            RegistrySecurity rs = new RegistrySecurity();
            RegistryAccessRule rule
                                 = new RegistryAccessRule(user,
                                                          RegistryRights.QueryValues,
                                                          InheritanceFlags.ContainerInherit,
                                                          PropagationFlags.None,
                                                          AccessControlType.Allow);
            rs.AddAccessRule(rule);
        }

        /// <summary>
        /// ResetAccessRule replaces any existing rules for Everyone rather than adding to them.
        /// InheritOnly means the rule covers child keys but not the key it is set on.
        /// </summary>
        public static void GrantRegFullControl() {
            string user = "Everyone";
            RegistrySecurity rs = new RegistrySecurity();
            RegistryAccessRule rule
                                 = new RegistryAccessRule(user,
                                                          RegistryRights.FullControl,
                                                          InheritanceFlags.ContainerInherit,
                                                          PropagationFlags.InheritOnly,
                                                          AccessControlType.Allow);
            rs.ResetAccessRule(rule);
        }

        public static void GrantRegRead() {
            string user = Environment.UserDomainName + "\\" + Environment.UserName;
            RegistrySecurity rs = new RegistrySecurity();
            RegistryAccessRule rule
                                = new RegistryAccessRule(user,
                                                         RegistryRights.ExecuteKey,
                                                         InheritanceFlags.ContainerInherit,
                                                         PropagationFlags.None,
                                                         AccessControlType.Allow);
            rs.AddAccessRule(rule);
        }

        #endregion

    }
}
