using System;
using Microsoft.Win32;

namespace Crawler.App_Code
{
	/// <summary>
	/// The key field is static, so all instances share whichever key was opened last.
	/// </summary>
	internal class clsRegistry
	{
		/* NOTES FOR READER */
		/* The retrieving of the key is very dependent upon 
		 * whether or not the key is being retrieved from 
		 * the LocalMachine, or the CurrentUser.
		 * 
		 * This system is very initialization dependent.
		 */


		static RegistryKey key;

		public clsRegistry()
		{}

		public bool CheckForKey(string strSubKey)
		{
		    key = Registry.CurrentUser.OpenSubKey(strSubKey);
		    if(key == null)
		    {
		        return false;
		    }
		    else
		    {
		        key.Close();
		        return true;
		    }
		}

		public void CreateKey(string strSubKey)
		{
		    key = Registry.CurrentUser.CreateSubKey(strSubKey);
		}

		public string ReadFromRegistry(string strSubKeyPath,string regKey)
		{
		    string storedKey ="";
		    // Only "Wiz" and "Validate" are read, from the value of the same name. Any other name
		    // returns an empty string and opens nothing.
		    switch(regKey)
		    {
		        case "Wiz":
		            key = Registry.CurrentUser.OpenSubKey(strSubKeyPath);
		            if(key.GetValue(regKey) != null)
		                storedKey = Convert.ToString(key.GetValue(regKey));
		            key.Close();
		            break;
		        case "Validate":
		            key = Registry.CurrentUser.OpenSubKey(strSubKeyPath);
		            if(key.GetValue(regKey) != null)
		                storedKey = Convert.ToString(key.GetValue(regKey));
		            key.Close();
		            break;
		    }
		    return storedKey;
		}

		public void WriteValidationToRegistry(string strSubKey,string strKey,string strValue)
		{
		    // Opened writable, because SetValue needs write access.
		    key = Registry.CurrentUser.OpenSubKey(strSubKey,true);
		    key.SetValue(strKey,strValue);
		    key.Close();
		}
	}
}
