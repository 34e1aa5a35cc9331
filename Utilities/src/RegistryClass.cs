/*
 * Each method reads the key's current RegistrySecurity, builds one allow rule for a fixed trustee,
 * merges it in and writes the whole descriptor back with SetAccessControl. The methods differ only
 * in trustee, rights, propagation, and whether the rule is added or reset. Nothing changes on the
 * key until SetAccessControl runs.
 */
using System;
using System.Security.AccessControl;
using System.Security.Principal;
using Microsoft.Win32;

namespace Utilities {
    /// <summary>
    /// Static helpers that each add one registry access rule to the access control of the key they
    /// are given; the key must be open with the right to change permissions.
    /// </summary>
    public static class RegistryClass {

        #region Registery Rights

        /// <summary>
        /// Gives Everyone CreateSubKey on this key; ContainerInherit passes the rule on to subkeys.
        /// </summary>
        public static void GrantRegCreate(RegistryKey key) {
            // The trustee is resolved by account name.
            string user = "Everyone";
            RegistrySecurity rs = key.GetAccessControl();
            RegistryAccessRule rule
                                 = new RegistryAccessRule(user,
                                                          RegistryRights.CreateSubKey,
                                                          InheritanceFlags.ContainerInherit,
                                                          PropagationFlags.None,
                                                          AccessControlType.Allow);
            rs.AddAccessRule(rule);
            key.SetAccessControl(rs);
        }

        /// <summary>
        /// Gives the Users group QueryValues on this key and, through ContainerInherit, on its
        /// subkeys.
        /// </summary>
        public static void GrantRegQuery(RegistryKey key) {
            string user = "Users";
            RegistrySecurity rs = key.GetAccessControl();
            RegistryAccessRule rule
                                 = new RegistryAccessRule(user,
                                                          RegistryRights.QueryValues,
                                                          InheritanceFlags.ContainerInherit,
                                                          PropagationFlags.None,
                                                          AccessControlType.Allow);
            rs.AddAccessRule(rule);
            key.SetAccessControl(rs);
        }

        /// <summary>
        /// InheritOnly makes the FullControl rule apply to subkeys only, not to this key itself.
        /// </summary>
        public static void GrantRegFullControl(RegistryKey key) {
            string user = "Everyone";
            RegistrySecurity rs = key.GetAccessControl();
            RegistryAccessRule rule
                                 = new RegistryAccessRule(user,
                                                          RegistryRights.FullControl,
                                                          InheritanceFlags.ContainerInherit,
                                                          PropagationFlags.InheritOnly,
                                                          AccessControlType.Allow);
            // ResetAccessRule first removes Everyone's existing allow rules, including one added
            // by GrantRegCreate, then adds this rule, so call order decides which rules remain.
            rs.ResetAccessRule(rule);
            key.SetAccessControl(rs);
        }

        /// <summary>
        /// Gives the current user, written as DOMAIN\name, ExecuteKey rights, which have the same
        /// value as ReadKey.
        /// </summary>
        public static void GrantRegRead(RegistryKey key) {
            string user = Environment.UserDomainName + "\\" + Environment.UserName;
            RegistrySecurity rs = key.GetAccessControl();
            RegistryAccessRule rule
                                = new RegistryAccessRule(user,
                                                         RegistryRights.ExecuteKey,
                                                         InheritanceFlags.ContainerInherit,
                                                         PropagationFlags.None,
                                                         AccessControlType.Allow);
            rs.AddAccessRule(rule);
            key.SetAccessControl(rs);
        }

        #endregion

    }
}
