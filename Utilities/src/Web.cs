using System;

namespace Utilities
{
    public static class Web
    {
        /// <summary>
        /// True when a GET of the address is answered with a status below 400 within
        /// SettingsClass.RequestTimeout seconds (15 while that is 0); false on any error.
        /// </summary>
        public static bool Is_URL_Valid(string url)
        {
            Alt_WebResponse response = null;
            try
            {
                Alt_WebRequest request = Alt_WebRequest.Create(new Uri(url), null, SettingsClass.KeepAlive);
                request.Timeout = (SettingsClass.RequestTimeout == 0 ? 15 : SettingsClass.RequestTimeout) * 1000;
                response = request.GetResponse();
                return response.StatusCode < 400;
            }
            catch
            {
                return false;
            }
            finally
            {
                if (response != null && response.socket != null)
                    response.socket.Close();
            }
        }
    }
}
