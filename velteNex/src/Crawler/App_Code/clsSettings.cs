/*
 * Holds process-wide settings as static properties, each a plain get/set over its own static
 * field, so every caller in the process reads and writes one shared copy. Nothing locks or
 * validates them. The bools start false and the strings start null until code assigns them.
 */
namespace Crawler.App_Code
{
    public static class clsSettings
    {
        static bool _IsRegistered;

        public static bool IsRegistered
        {
            get { return _IsRegistered; }
            set { _IsRegistered = value; }
        }

        static string _ExePath;

        public static string ExePath
        {
            get { return _ExePath; }
            set { _ExePath = value; }
        }

        static bool _ExeSearch;

        public static bool ExeSearch
        {
            get { return _ExeSearch; }
            set { _ExeSearch = value; }
        }

        /// <summary>
        /// Mac and RegCode are null until set, so readers must handle null before using them.
        /// </summary>
        static string _mac;

        public static string Mac
        {
            get { return _mac; }
            set { _mac = value; }
        }
        static string _regCode;

        public static string RegCode
        {
            get { return _regCode; }
            set { _regCode = value; }
        }

        static bool _IsStop;

        public static bool IsStop
        {
            get { return _IsStop; }
            set { _IsStop = value; }
        }

        static bool _IsStopShowing;

        public static bool IsStopShowing
        {
            get { return _IsStopShowing; }
            set { _IsStopShowing = value; }
        }

        static bool _IsStopButtonShowing;

        public static bool IsStopButtonShowing
        {
            get { return _IsStopButtonShowing; }
            set { _IsStopButtonShowing = value; }
        }
    }
        
}
