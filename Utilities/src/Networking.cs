/*
 * Gathers facts about the local machine into static members that every caller shares.
 * Load_Logical_Drive_Info copies the WMI Win32_LogicalDisk instance whose Name equals Drv into the
 * drive properties, and Clear_Drive_Info resets those properties. NetworkInfo records the host and
 * domain names and appends one entry per network interface to five parallel lists.
 * GetUniversalName maps paths that start with a backslash, or that sit on a mapped network drive,
 * to UNC form, with RebuildFilePath turning file: URI text back into backslash paths.
 * HasInternetConnection asks wininet on every read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Management;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Net.NetworkInformation;

namespace Utilities {
    public static class Networking {
        #region Public Properties
        /// <summary>
        /// Drive name matched against Win32_LogicalDisk Name, such as "C:"; set it before calling
        /// Load_Logical_Drive_Info.
        /// </summary>
        public static string Drv { get; set; }
        public static string Caption { get; set; }
        public static Boolean Compressed { get; set; }
        public static string CreationClassName { get; set; }
        public static string Description { get; set; }
        public static string DeviceID { get; set; }
        public static int DriveType { get; set; }
        public static string FileSystem { get; set; }
        /// <summary>
        /// FreeSpace and Size hold the WMI byte counts as text, not as numbers.
        /// </summary>
        public static string FreeSpace { get; set; }
        public static string MaximumComponentLength { get; set; }
        public static int MediaType { get; set; }
        public static string Name { get; set; }
        public static string ProviderName { get; set; }
        public static string Size { get; set; }
        public static Boolean SupportsDiskQuotas { get; set; }
        public static Boolean SupportsFileBasedCompression { get; set; }
        public static string SystemCreationClassName { get; set; }
        public static string SystemName { get; set; }
        public static string VolumeName { get; set; }
        public static string VolumeSerialNumber { get; set; }

        public static string HostName { get; set; }

        public static string DomainName { get; set; }

        /// <summary>
        /// The five lists run in parallel: index i in each of them describes the same interface.
        /// NetworkInfo only appends and never clears, so a second call repeats every interface.
        /// </summary>
        public static List<string> networkCard_Id = new List<string>();
        public static List<string> networkCard_Name = new List<string>();
        public static List<string> networkCard_Description = new List<string>();
        public static List<string> networkCard_OperationalStatus = new List<string>();
        public static List<string> networkCard_MAC_Address = new List<string>();
        #endregion

        #region Private Variables
        private static string m_app_path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase) + "\\Data";
        /// <summary>
        /// Passed by ref, so each InternetGetConnectedState call overwrites it with the flags the
        /// API returns.
        /// </summary>
        private static uint uConnection = 32;
        /// <summary>
        /// P/Invoke into wininet; the reserved argument is always passed as 0.
        /// </summary>
        [DllImport("wininet.dll")]
        private static extern bool InternetGetConnectedState(ref uint connected,
                                                             uint reserved);
        #endregion

        #region Private Methods

        #endregion

        #region Util Methods

        /// <summary>
        /// Walks every logical disk and updates the properties only for the one whose Name equals
        /// Drv. If none matches, the properties keep their earlier values, so call Clear_Drive_Info
        /// first. The empty catch swallows any exception, such as a WMI failure, and can leave the
        /// properties half updated.
        /// </summary>
        public static void Load_Logical_Drive_Info() {
            try {
                ManagementClass ml = new ManagementClass("Win32_LogicalDisk");
                ManagementObjectCollection moc = ml.GetInstances();
                foreach (ManagementObject mo in moc) {
                    // The comparison is exact and case-sensitive, so a Drv of "c:" does not match
                    // "C:".
                    if (mo["Name"].ToString() == Drv) {
                        // A null WMI value becomes "", false or 0, never null, in each of these
                        // assignments.
                        if (mo["Caption"] != null) Caption = mo["Caption"].ToString(); else Caption = "";
                        // WMI booleans render as "True" or "False", which Convert.ToBoolean parses
                        // back.
                        if (mo["Compressed"] != null) Compressed = Convert.ToBoolean(mo["Compressed"].ToString()); else Compressed = false;
                        if (mo["CreationClassName"] != null) CreationClassName = mo["CreationClassName"].ToString(); else CreationClassName = "";
                        if (mo["Description"] != null) Description = mo["Description"].ToString(); else Description = "";
                        if (mo["DeviceID"] != null) DeviceID = mo["DeviceID"].ToString(); else DeviceID = "";
                        if (mo["DriveType"] != null) DriveType = Convert.ToInt32(mo["DriveType"].ToString()); else DriveType = 0;
                        if (mo["FileSystem"] != null) FileSystem = mo["FileSystem"].ToString(); else FileSystem = "";
                        if (mo["FreeSpace"] != null) FreeSpace = mo["FreeSpace"].ToString(); else FreeSpace = "";
                        if (mo["MaximumComponentLength"] != null) MaximumComponentLength = mo["MaximumComponentLength"].ToString(); else MaximumComponentLength = "";
                        if (mo["MediaType"] != null) MediaType = Convert.ToInt32(mo["MediaType"].ToString()); else MediaType = 0;
                        if (mo["Name"] != null) Name = mo["Name"].ToString(); else Name = "";
                        if (mo["ProviderName"] != null) ProviderName = mo["ProviderName"].ToString(); else ProviderName = "";
                        if (mo["Size"] != null) Size = mo["Size"].ToString(); else Size = "";
                        if (mo["SupportsDiskQuotas"] != null) SupportsDiskQuotas = Convert.ToBoolean(mo["SupportsDiskQuotas"].ToString()); else SupportsDiskQuotas = false;
                        if (mo["SupportsFileBasedCompression"] != null) SupportsFileBasedCompression = Convert.ToBoolean(mo["SupportsFileBasedCompression"].ToString()); else SupportsFileBasedCompression = false;
                        if (mo["SystemCreationClassName"] != null) SystemCreationClassName = mo["SystemCreationClassName"].ToString(); else SystemCreationClassName = "";
                        if (mo["SystemName"] != null) SystemName = mo["SystemName"].ToString(); else SystemName = "";
                        if (mo["VolumeName"] != null) VolumeName = mo["VolumeName"].ToString(); else VolumeName = "";
                        if (mo["VolumeSerialNumber"] != null) VolumeSerialNumber = mo["VolumeSerialNumber"].ToString(); else VolumeSerialNumber = "";
                    }
                }
            }
            catch {
            }
        }

        /// <summary>
        /// Each call overwrites HostName and DomainName but adds to the interface lists instead of
        /// replacing them.
        /// </summary>
        public static void NetworkInfo() {
            IPGlobalProperties computerProperties = IPGlobalProperties.GetIPGlobalProperties();

            HostName = computerProperties.HostName;
            // Environment.UserDomainName is the domain of the current user, which can differ from
            // the machine's DNS domain.
            DomainName = Environment.UserDomainName;

            NetworkInterface[] networkCards = NetworkInterface.GetAllNetworkInterfaces();
            for (int i = 0; i < networkCards.Length; i++) {
                NetworkInterface networkCard = networkCards[i];

                networkCard_Id.Add(networkCard.Id);
                networkCard_Name.Add(networkCard.Name);
                networkCard_Description.Add(networkCard.Description);
                networkCard_OperationalStatus.Add(networkCard.OperationalStatus.ToString());
                // PhysicalAddress.ToString gives hex digits with no separators, and an empty
                // string for an interface that has no hardware address.
                networkCard_MAC_Address.Add(networkCard.GetPhysicalAddress().ToString());
            }
        }

        /// <summary>
        /// Resets only the drive properties; Drv, HostName, DomainName and the interface lists are
        /// left as they are.
        /// </summary>
        public static void Clear_Drive_Info() {
            Caption = "";
            Compressed = false;
            CreationClassName = "";
            Description = "";
            DeviceID = "";
            DriveType = 0;
            FileSystem = "";
            FreeSpace = "";
            MaximumComponentLength = "";
            MediaType = 0;
            Name = "";
            ProviderName = "";
            Size = "";
            SupportsDiskQuotas = false;
            SupportsFileBasedCompression = false;
            SystemCreationClassName = "";
            SystemName = "";
            VolumeName = "";
            VolumeSerialNumber = "";
        }

        /// <summary>
        /// translate path: a UNC path, or a drive letter mapped to a share, comes back as a UNC
        /// file path
        /// </summary>
        /// <param name="sFilePath"></param>
        /// <returns></returns>
        public static string GetUniversalName(string sFilePath) {
            if (sFilePath == string.Empty || (sFilePath.IndexOf(":") > 1)) {
                return sFilePath;
            }

            if (sFilePath.StartsWith("\\")) {
                string s = new Uri(sFilePath).ToString();
                return RebuildFilePath(s);
            }
            else {
                string path_rc;

                // The first two characters are taken as the drive, e.g. "Z:", so a path shorter
                // than two characters throws. Backslashes and quotes are escaped so the value fits
                // inside the quoted WQL string literal.
                string localName = sFilePath.Substring(0, 2).Replace("\\", "\\\\").Replace("'", "\\'");
                // Win32_NetworkConnection lists mapped network drives; RemoteName is the share
                // behind LocalName.
                using (ManagementObjectSearcher mos = new ManagementObjectSearcher("SELECT RemoteName FROM win32_NetworkConnection WHERE LocalName = '" + localName + "'"))
                using (ManagementObjectCollection connections = mos.Get())
                foreach (ManagementObject mo in connections) {
                    // Only the first matching connection is used, because the loop returns on it.
                    path_rc = mo["RemoteName"] as string;
                    // "Z:\docs\a.txt" with RemoteName "\\srv\share" becomes
                    // "\\srv\share\docs\a.txt", then goes through the Uri round trip.
                    path_rc += sFilePath.Substring(2);
                    return RebuildFilePath(new Uri(path_rc).ToString());
                }
                // With no mapping, such as a local drive, the path passes through RebuildFilePath,
                // which leaves it unchanged unless it contains "file:".
                return RebuildFilePath(sFilePath);

            }
        }

        /// <summary>
        /// Acts only on text that contains "file:". It strips every "file:", then replaces "//" and
        /// then "/" with backslashes anywhere in the string. Any other input comes back unchanged.
        /// </summary>
        public static string RebuildFilePath(string sFilePath) {
            if (sFilePath.Contains("file:")) {
                sFilePath = sFilePath.Replace("file:", "");
                sFilePath = sFilePath.Replace("//", @"\\");
                sFilePath = sFilePath.Replace("/", @"\");
            }
            return sFilePath;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Nothing is cached: each read makes a new wininet call and returns its result.
        /// </summary>
        public static bool HasInternetConnection {
            get {
                return InternetGetConnectedState(ref uConnection, 0);
            }
        }
        #endregion
    }
}
