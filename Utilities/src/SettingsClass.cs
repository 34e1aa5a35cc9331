/*
 * Holds two process-wide settings in static fields with plain get and set: a request timeout that
 * starts at zero and a keep-alive flag that starts false.
 */
using System.Security.Cryptography;

namespace Utilities
{
    public static class SettingsClass
    {
        private static int nRequestTimeout;
        private static bool bKeepAlive = false;

        public static int RequestTimeout
        {
            get
            {
                return nRequestTimeout;
            }

            set
            {
                nRequestTimeout = value;
            }
        }

        public static bool KeepAlive
        {
            get
            {
                return bKeepAlive;
            }

            set
            {
                bKeepAlive = value;
            }
        }
    }
}
