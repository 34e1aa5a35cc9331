/*
 * Screens a string against a fixed list of SQL keywords and comment or statement separators. It
 * returns a warning message when any list entry occurs anywhere in the string, and an empty string
 * otherwise.
 */
namespace InjectionSecurity.App_Code
{
    public class InjectionCheck
    {
        public InjectionCheck()
        {
        }

        public string CheckInput(string parameter)
        {
            string strMsg = string.Empty;

            try
            {
                for (int i = 0; i < blackList.Length; i++)
                {
                    // Matching is a case-insensitive substring search, so 'Selection' hits
                    // 'select' and 'DROP' hits 'drop'. The first hit ends the loop, since every
                    // hit gives the same message.
                    if (!(parameter.IndexOf(blackList[i], System.StringComparison.OrdinalIgnoreCase) < 0))
                    {
                        strMsg = "Invalid Character Sequence Detected.";
                        break;
                    }
                }

                return strMsg;
            }
            catch
            {
                // A null parameter makes IndexOf throw. The still-empty message is then returned,
                // which is the same result as input with no match.
                return strMsg;
            }
        }


        /// <summary>
        /// Shared by all instances and read on each call. Short entries such as 'sys' already cover
        /// longer ones like 'sysobjects'.
        /// </summary>
        public static string[] blackList = {"--",
                                            ";--",
                                            ";",
                                            "/*",
                                            "*/",
                                            "@@",
                                            "nchar",
                                            "varchar",
                                            "nvarchar",
                                            "alter",
                                            "begin",
                                            "create",
                                            "cursor",
                                            "declare",
                                            "delete",
                                            "drop",
                                            "exec",
                                            "execute",
                                            "fetch",
                                            "insert",
                                            "kill",
                                            "open",
                                            "select",
                                            "sys",
                                            "sysobjects",
                                            "syscolumns",
                                            "table",
                                            "update"};
    }
}
