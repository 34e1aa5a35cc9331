/*
 * Static helpers for a Windows Forms program: escaping four characters in text, filtering key
 * presses, checking files and folders, writing and reading text files, and recursively searching
 * every drive for a named file. Shared static state ties these together. Many catch blocks append
 * the exception text to Error_Log.txt in m_app_path through the four-argument WriteToFile and show
 * a message box. The two drive searches report through foundPath and set Exe_Path or strDrive on a
 * hit. The remaining properties only store values. Nothing is locked, so concurrent calls share
 * foundPath and x.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Management;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Utilities
{
    public static class Util
    {

        /// <summary>
        /// Filled only by Find_Drive, so it holds the drive list from the latest call to it and is
        /// null before the first one.
        /// </summary>
        private static System.IO.DriveInfo[] allDrives;


        private static String netLogon;
        private static String netPassword;
        private static Process _ssProcess;

        private static bool _refresh_after_restore;
        private static bool _refresh_settings;  //revert to existing settings

        private static int _existing_Plan_Selected;
        private static bool _show_License;
        private static String _strPath;
        private static String _strDrive;
        private static int _startCount;
        private static int _endCount;
        private static int _errCount;

        /// <summary>
        /// Windows shell call, so IsNetworkPath only works where shlwapi.dll can be loaded.
        /// </summary>
        [DllImport("shlwapi.dll", EntryPoint = "PathIsNetworkPath")]
        private static extern bool PathIsNetworkPath(string Path);

        public static string NetLogon
        {
            get { return netLogon; }
            set { netLogon = value; }
        }

        public static string NetPassword
        {
            get { return netPassword; }
            set { netPassword = value; }
        }

        public static System.Diagnostics.Process ssProcess
        {
            get { return _ssProcess; }
            set { _ssProcess = value; }
        }

        public static bool refresh
        {
            get { return _refresh_after_restore; }
            set { _refresh_after_restore = value; }
        }

        public static bool refresh_reverse
        {
            get { return _refresh_settings; }
            set { _refresh_settings = value; }
        }

        public static int existing_Plan_Selected
        {
            get { return _existing_Plan_Selected; }
            set { _existing_Plan_Selected = value; }
        }

        /// <summary>
        /// Reads and writes the field _show_License; there is no separate backing field for this
        /// property.
        /// </summary>
        public static bool Lic_Accepted
        {
            get { return _show_License; }
            set { _show_License = value; }
        }

        public static string Exe_Path
        {
            get { return _strPath; }
            set { _strPath = value; }
        }

        public static string strDrive
        {
            get { return _strDrive; }
            set { _strDrive = value; }
        }

        /// <summary>
        /// Replaces each of ' @ ! # with a six-character bracketed token, for example "it's #1!"
        /// becomes "it[apos]s [poun]1[bang]"; un_format_Invalid_String maps the tokens back. The
        /// Contains checks only skip a Replace that would change nothing, and a null argument
        /// throws.
        /// </summary>
        public static string format_Invalid_String(string strString)
        {
            if (strString.Contains("'"))
            {
                strString = strString.Replace("'", "[apos]");
            }

            if (strString.Contains("@"))
            {
                strString = strString.Replace("@", "[attt]");
            }

            if (strString.Contains("!"))
            {
                strString = strString.Replace("!", "[bang]");
            }

            if (strString.Contains("#"))
            {
                strString = strString.Replace("#", "[poun]");
            }

            return strString;
        }

        public static string un_format_Invalid_String(string strString)
        {
            if (strString.Contains("[apos]"))
            {
                strString = strString.Replace("[apos]", "'");
            }

            if (strString.Contains("[attt]"))
            {
                strString = strString.Replace("[attt]", "@");
            }

            if (strString.Contains("[bang]"))
            {
                strString = strString.Replace("[bang]", "!");
            }

            if (strString.Contains("[poun]"))
            {
                strString = strString.Replace("[poun]", "#");
            }

            return strString;
        }

        /// <summary>
        /// Returns false for keys to allow and true for all others: 65 to 90 (A to Z), 95 to 122
        /// (underscore, backtick and a to z), 48 to 57 (digits), space (32) and backspace (8). For
        /// example 'a' (97) gives false and '-' (45) gives true. The method does not set e.Handled
        /// itself.
        /// </summary>
        public static bool validate_KeyPress(KeyPressEventArgs e)
        {
            bool control = false;

            if ((((e.KeyChar > 64 && e.KeyChar < 91)
                || (e.KeyChar > 94 && e.KeyChar < 123)
                || (e.KeyChar > 47 && e.KeyChar < 58)
                || (e.KeyChar == 32))
                || (e.KeyChar == 8)))
            {
                control = false;
            }
            else
            {
                control = true;
            }

            return control;
        }

        /// <summary>
        /// pathType 0 checks a folder and 1 checks a file. Any other value returns true without
        /// touching the disk. WriteToFile passes 2, so it always takes its append branch.
        /// </summary>
        public static bool DoesPathExist(int pathType, string strPath, bool Hide)
        {
            switch (pathType)
            {
                case 0:
                    try
                    {
                        System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(strPath);

                        if (dir.Exists == true)
                        {
                            // Attributes are replaced wholesale, not combined, so a folder that is
                            // checked loses flags such as ReadOnly, and with Hide it ends up with
                            // only Hidden.
                            dir.Attributes = FileAttributes.Normal;

                            if (Hide == true)
                            {
                                dir.Attributes = FileAttributes.Hidden;
                            }

                            return true;
                        }

                        return false;
                    }
                    catch (Exception ex)
                    {
                        string strError = string.Empty;
                        // Logging calls WriteToFile, which calls DoesPathExist with type 2; that
                        // returns at once, so an error here cannot recurse back into this branch.
                        WriteToFile(m_app_path, strErrorFile, ex.Message, out strError);
                        MessageBox.Show(ex.Message, "An Error has occurred", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }

                case 1:
                    try
                    {
                        System.IO.FileInfo fi = new System.IO.FileInfo(strPath);

                        if (fi.Exists == true)
                        {
                            // Finding the file also clears its ReadOnly or Hidden flags.
                            fi.Attributes = FileAttributes.Normal;
                            return true;
                        }
                        else { return false; }
                    }
                    catch (Exception ex)
                    {
                        string strError = string.Empty;
                        WriteToFile(m_app_path, strErrorFile, ex.Message, out strError);
                        MessageBox.Show(ex.Message, "An Error has occurred", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }

                default:
                    return true;
            }
        }

        /// <summary>
        /// DoesPathExist(2, ...) returns true, so this always appends, and File.AppendText creates
        /// the file when it is missing. The folder must already exist; otherwise the exception text
        /// goes to strError and false is returned. This overload never logs, which is why the catch
        /// blocks can call it.
        /// </summary>
        public static bool WriteToFile(string appPath, string strFileName, string strText, out string strError)
        {
            bool control = false;

            strError = "";

            try
            {
                if (DoesPathExist(2, appPath, true) == false)
                {
                    System.IO.StreamWriter sw = System.IO.File.CreateText(appPath + "\\" + strFileName);
                    // WriteLine of Environment.NewLine writes the separator plus its own line
                    // ending, giving two line breaks before each timestamped entry.
                    sw.WriteLine(System.Environment.NewLine);
                    sw.WriteLine(DateTime.Now);
                    sw.WriteLine(strText);
                    sw.Close();
                }
                else
                {
                    System.IO.StreamWriter sw = System.IO.File.AppendText(appPath + "\\" + strFileName);
                    sw.WriteLine(System.Environment.NewLine);
                    sw.WriteLine(DateTime.Now);
                    sw.WriteLine(strText);
                    sw.Close();
                }

                control = true;
            }
            catch (Exception ex)
            {
                strError = ex.Message;
            }

            return control;
        }

        /// <summary>
        /// strList only sets the repeat count: strText is written once per list element, each time
        /// after a blank separator, and the list elements themselves are not written. An empty list
        /// still opens or creates the file but writes nothing.
        /// </summary>
        public static bool WriteToFile(string appPath, string strFileName, List<string> strList, string strText, out string strError)
        {
            bool control = false;

            strError = "";

            try
            {

                System.IO.StreamWriter sw;

                if (DoesPathExist(2, appPath, true) == false)
                {
                    sw = System.IO.File.CreateText(appPath + "\\" + strFileName);
                }
                else
                {
                    sw = System.IO.File.AppendText(appPath + "\\" + strFileName);
                }

                for (int i = 0; i < strList.Count; i++)
                {
                    sw.WriteLine(System.Environment.NewLine);
                    sw.WriteLine(strText);
                }

                sw.Close();

                control = true;
            }
            catch (Exception ex)
            {
                strError = ex.Message;
            }

            return control;
        }
        public static List<string> ReadFile(string appPath, string strFileName, out string strError)
        {
            List<string> col = new List<string>();


            strError = "";

            // Path.GetDirectoryName on a CodeBase URI yields "file:\C:\App" on Windows and
            // "file:/app" on Linux; stripping the prefix gives "C:\App" or "/app".
            appPath = appPath.Replace(@"file:\", "").Replace("file:", "");

            // The capitalised prefix is stripped on its own because Replace is case-sensitive. The
            // result is an empty list when the file is missing, and strError is set only when an
            // exception occurs.
            appPath = appPath.Replace(@"File:\", "");

            try
            {
                // Type 1 also resets the file's attributes to Normal as a side effect of the
                // check.
                if (DoesPathExist(1, appPath + "\\" + strFileName, false) == true)
                {
                    System.IO.StreamReader sr = System.IO.File.OpenText(appPath + "\\" + strFileName);

                    String input;

                    while ((input = sr.ReadLine()) != null)
                    {
                        col.Add(input);
                    }
                    sr.Close();
                }
            }
            catch (Exception ex)
            {
                strError = ex.Message;
            }

            return col;
        }

        /// <summary>
        /// The argument is only the starting value of strRet and is overwritten before any use, so
        /// the file read is always LicenseDate.txt beside the executable. Example:
        /// "C:\App\Prog.exe" is cut at its last slash to "C:\App", giving "C:\App\LicenseDate.txt".
        /// Only the first line is returned, which is null for an empty file. "" is returned when
        /// the file is absent or on any error.
        /// </summary>
        public static string ReadFromFile(string strFilePath_FileName)
        {
            string strRet = strFilePath_FileName;

            try
            {
                strRet = Application.ExecutablePath;
                int index = strRet.LastIndexOfAny(new char[] { '\\', '/' });

                strRet = strRet.Substring(0, index);

                System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(strRet);
                // Checking for the file also resets the executable folder's attributes to Normal.
                dir.Attributes = FileAttributes.Normal;

                strRet += @"\LicenseDate.txt";

                if (File.Exists(strRet) == true)
                {
                    System.IO.StreamReader sr = System.IO.File.OpenText(strRet);

                    String input = null;

                    input = sr.ReadLine();

                    return input;
                }

                return "";
            }
            catch (System.IO.FileNotFoundException ex)
            {
                string strError = string.Empty;
                WriteToFile(m_app_path, strErrorFile, ex.Message, out strError);
                MessageBox.Show(ex.Message, "An Error has occurred", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return "";
            }
            catch (Exception ex)
            {
                string strError = string.Empty;
                WriteToFile(m_app_path, strErrorFile, ex.Message, out strError);
                MessageBox.Show(ex.Message, "An Error has occurred", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return "";
            }
        }

        public static bool IsNetworkPath(string strDrivePath)
        {
            return PathIsNetworkPath(strDrivePath);
        }
        /// <summary>
        /// Deletes the file and returns a message for the user rather than a flag.
        /// </summary>
        public static string ClearFile(string appPath, string strFileName, out string strError)
        {
            strError = "";

            string rtn = string.Empty;

            appPath = appPath.Replace(@"file:\", "").Replace("file:", "");

            appPath = appPath.Replace(@"File:\", "");

            try
            {
                if (System.IO.File.Exists(appPath + "\\" + strFileName) == true)
                {
                    System.IO.File.Delete(appPath + "\\" + strFileName);

                    rtn = "The Error Log has been cleared.";
                }
                else
                {
                    rtn = "The Error Log does not exist.";
                }
            }
            catch (Exception ex)
            {
                // strError receives the logging call's result, so it stays empty when the log
                // write succeeds; the original failure is only in the returned text.
                WriteToFile(m_app_path, strErrorFile, ex.Message, out strError);
                return ex.Message;
            }

            return rtn;
        }

        public static String True_False_Flipper(bool blnValue)
        {
            if (blnValue)
            {
                return "Yes";
            }
            else
            {
                return "No";
            }
        }

        /// <summary>
        /// The comparison ignores case: "yes" gives "true", "no" gives "false", "true" gives "Yes",
        /// and anything else, including "false" or "", gives "No". A null argument throws.
        /// </summary>
        public static String True_False_Flipper(String strValue)
        {
            if (strValue.ToUpper() == "YES")
            {
                return "true";
            }
            else if ((strValue.ToUpper() == "NO"))
            {
                return "false";
            }
            else if ((strValue.ToUpper() == "TRUE"))
            {
                return "Yes";
            }
            else
            {
                return "No";
            }
        }
        /// <summary>
        /// Scans the top-level folders of every ready drive, skipping those whose attributes
        /// include System, and stops at the first match, which sets Exe_Path. Any other exception
        /// ends the scan of all remaining drives and is logged and shown.
        /// </summary>
        public static void Find_File_Path(string strFileName)
        {
            try
            {
                string m_App_Exists_Path = string.Empty;
                // Cleared first so a hit from an earlier search does not stop this one straight
                // away.
                foundPath = string.Empty;

                System.IO.DriveInfo[] drives = System.IO.DriveInfo.GetDrives();

                for (int z = 0; z < drives.Length; z++)
                {
                    // A drive that is not ready, such as an empty optical drive, has no folders.
                    if (!drives[z].IsReady)
                        continue;

                    System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(drives[z].ToString());

                    System.IO.DirectoryInfo[] dirs = di.GetDirectories();

                    for (int y = 0; y < dirs.Length; y++)
                    {
                        System.IO.DirectoryInfo child = dirs[y];

                        // Testing the attribute text catches combined flags such as "Hidden,
                        // System", so any folder with System set is skipped.
                        if (!child.Attributes.ToString().Contains("System"))
                        {
                            Process_Directories(strFileName, child);
                            m_App_Exists_Path = foundPath;

                            if (m_App_Exists_Path != "")
                            {
                                break;
                            }
                        }
                    }

                    if (m_App_Exists_Path != "")
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                string strError = string.Empty;
                WriteToFile(m_app_path, strErrorFile, ex.Message, out strError);
                MessageBox.Show(ex.Message, "An Error has occurred", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Works like Find_File_Path but uses Process_Directories_SS, which descends into every
        /// non-System folder and sets strDrive on a hit. It keeps the drive list in allDrives and
        /// counts with the static field x. Any exception the helper does not catch ends the whole
        /// search silently, with nothing logged or shown.
        /// </summary>
        public static void Find_Drive(string strFileName)
        {
            try
            {
                string m_App_Exists_Path = string.Empty;
                foundPath = string.Empty;

                allDrives = System.IO.DriveInfo.GetDrives();

                for (x = 0; x < allDrives.Length; x++)
                {
                    if (!allDrives[x].IsReady)
                        continue;

                    System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(allDrives[x].ToString());

                    System.IO.DirectoryInfo[] dirs = di.GetDirectories();

                    for (int y = 0; y < dirs.Length; y++)
                    {
                        System.IO.DirectoryInfo child = dirs[y];

                        if (!child.Attributes.ToString().Contains("System"))
                        {
                            Process_Directories_SS(strFileName, child);
                            m_App_Exists_Path = foundPath;

                            if (m_App_Exists_Path != "")
                            {
                                break;
                            }
                        }
                    }

                    if (m_App_Exists_Path != "")
                    {
                        break;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Checks the files in source first and only descends when nothing has matched yet. On a
        /// hit the full name is cut at its last backslash, for example "C:\Tools\App\app.exe" gives
        /// "C:\Tools\App", and that folder goes into both foundPath and Exe_Path. Only
        /// UnauthorizedAccessException is handled here, so other errors reach Find_File_Path and
        /// end its scan.
        /// </summary>
        private static void Process_Directories(string strFileName, System.IO.DirectoryInfo source)
        {
            string strError = string.Empty;
            try
            {
                System.IO.FileInfo[] fis = source.GetFiles();

                for (int u = 0; u < fis.Length; u++)
                {
                    System.IO.FileInfo fi = fis[u];

                    if (strFileName == fi.Name)
                    {
                        foundPath = fi.FullName;

                        int index = foundPath.LastIndexOf(@"\");

                        foundPath = foundPath.Substring(0, index);

                        Exe_Path = foundPath;

                        break;
                    }
                }

                // Sibling folders reached after a hit still list their files, but they skip
                // descending because foundPath is no longer empty.
                if (foundPath == "")
                {
                    System.IO.DirectoryInfo[] dirs = source.GetDirectories();

                    for (int y = 0; y < dirs.Length; y++)
                    {
                        System.IO.DirectoryInfo child = dirs[y];

                        if (!child.Attributes.ToString().Contains("System"))
                        {
                            // Below the top level, only subfolders that pass one of these three
                            // fixed name tests are searched, so the recursion does not cover whole
                            // drives.
                            if (child.Name.Contains("Syrevik") || child.Name == "IPB SAFE" || child.Name == "Data")
                            {
                                Process_Directories(strFileName, child);
                            }
                        }
                    }
                }
            }
            catch (UnauthorizedAccessException ex)
            {
                WriteToFile(m_app_path, strErrorFile, ex.Message, out strError);
                MessageBox.Show(ex.Message, "An Error has occurred", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private static void Process_Directories_SS(string strFileName, System.IO.DirectoryInfo source)
        {
            string strError = string.Empty;
            try
            {
                System.IO.FileInfo[] fis = source.GetFiles();

                for (int u = 0; u < fis.Length; u++)
                {
                    System.IO.FileInfo fi = fis[u];

                    if (strFileName == fi.Name)
                    {
                        foundPath = fi.FullName;

                        // Keeps only the text before the first backslash: "D:\Backup\x.dat" gives
                        // "D:", so strDrive becomes "D:\".
                        int index = foundPath.IndexOf(@"\");

                        foundPath = foundPath.Substring(0, index);

                        strDrive = foundPath + @"\";

                        break;
                    }
                }

                if (foundPath == "")
                {
                    System.IO.DirectoryInfo[] dirs = source.GetDirectories();

                    for (int y = 0; y < dirs.Length; y++)
                    {
                        System.IO.DirectoryInfo child = dirs[y];

                        if (!child.Attributes.ToString().Contains("System"))
                        {
                            // Unlike Process_Directories there is no name filter, so every
                            // non-System folder that can be read is searched.
                            Process_Directories_SS(strFileName, child);
                        }
                    }
                }
            }
            catch (UnauthorizedAccessException ex)
            {
                WriteToFile(m_app_path, strErrorFile, ex.Message, out strError);
                MessageBox.Show(ex.Message, "An Error has occurred", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// CreateText replaces any existing file, and each element follows two line breaks. On
        /// failure, strError holds the logging call's result rather than the write error, so it is
        /// empty when the log write succeeds.
        /// </summary>
        public static bool WriteToFile(string appPath, string strFileName, List<string> strList, out string strError)
        {
            bool control = false;

            strError = "";

            try
            {

                System.IO.StreamWriter sw = System.IO.File.CreateText(appPath + "\\" + strFileName);

                for (int t = 0; t < strList.Count; t++)
                {
                    sw.WriteLine(System.Environment.NewLine);
                    sw.WriteLine(strList[t]);
                }

                sw.Close();

                control = true;
            }
            catch (Exception ex)
            {
                WriteToFile(m_app_path, strErrorFile, ex.Message, out strError);
                MessageBox.Show(ex.Message, "An Error has occurred", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            return control;
        }

        /// <summary>
        /// Replaces the file with a leading blank line and then strText, with no line ending after
        /// it.
        /// </summary>
        public static bool WriteToFile(string strPath_FileName, string strText, out string strError)
        {
            bool control = false;

            strError = "";

            try
            {
                System.IO.StreamWriter sw = System.IO.File.CreateText(strPath_FileName);
                sw.WriteLine(System.Environment.NewLine);
                sw.Write(strText);
                sw.Close();

                control = true;
            }
            catch (Exception ex)
            {
                WriteToFile(m_app_path, strErrorFile, ex.Message, out strError);
                MessageBox.Show(ex.Message, "An Error has occurred", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            return control;
        }

        /// <summary>
        /// Create does nothing when the folder already exists, so this call also serves to reset an
        /// existing folder's attributes. The attribute is replaced, not added, so hidden gives only
        /// Hidden. Failures are logged without a message box, and false is returned.
        /// </summary>
        public static bool CreatePath(string strPath, bool hidden)
        {
            string strError = "";

            try
            {
                System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(strPath);
                dir.Create();
                dir.Attributes = FileAttributes.Normal;

                if (hidden == true)
                {
                    dir.Attributes = FileAttributes.Hidden;
                }

                return true;
            }
            catch (Exception ex)
            {
                WriteToFile(m_app_path, strErrorFile, ex.Message, out strError);
                return false;
            }
        }
        /// <summary>
        /// Example: "file:\C:\App\Data" becomes "C:\App\Data", and "file:/app/Data" on Linux becomes
        /// "/app/Data". Other casings such as "FILE:\" are left in place.
        /// </summary>
        public static string formatPathString(string strPath)
        {
            strPath = strPath.Replace(@"file:\", "").Replace("file:", "");

            strPath = strPath.Replace(@"File:\", "");

            return strPath;
        }

        public static int startCount
        {
            get { return _startCount; }
            set { _startCount = value; }
        }

        public static int endCount
        {
            get { return _endCount; }
            set { _endCount = value; }
        }

        public static int errCount
        {
            get { return _errCount; }
            set { _errCount = value; }
        }

        /// <summary>
        /// The Data folder beside the library, where the catch blocks log: CodeBase is a file URI,
        /// so its "file:" prefix is stripped here, as ReadFile and ClearFile do for their paths.
        /// </summary>
        static string m_app_path = formatPathString(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().CodeBase) + "\\Data");

        /// <summary>
        /// Joined to m_app_path with a backslash by WriteToFile; because that overload appends, the
        /// log keeps growing until ClearFile deletes it.
        /// </summary>
        static string strErrorFile = "Error_Log.txt";

        /// <summary>
        /// Set by both file searches and read by them as their stop flag; each search starts it
        /// empty.
        /// </summary>
        static string foundPath = string.Empty;

        /// <summary>
        /// Loop index for Find_Drive only. As a static field it keeps its last value after a
        /// search: the index of the drive with the hit, or allDrives.Length when nothing is found.
        /// </summary>
        static int x = 0;
    }
}
