using System;
using Microsoft.Win32;
using System.Windows.Forms;
using System.IO;

namespace KeyGenerator
{
	/// <summary>
	/// A Singleton which can provide Evaluation Period features
	/// for Digital Licensing and Registration. 
	/// 
	/// CheckForKey() and CreateKey() provide method for 
	/// harnessing the Windows Registry key for evaluation count
	/// 
	/// ReadKey() (Returns the KeyString from the File)
	/// AddKey() (Writes the KeyString into the file)
	/// 
	/// WriteDateToFile() will write a file containing
	/// DateTime.Now.ToLongDateString() into current dir.
	/// and return DateTime.Now.ToLongDateString()
	/// 
	/// ReadFromFile() will read the file written by 
	/// WriteDateToFile() - May return empty string
	/// 
	/// TimeRemaining() will return the amount of time 
	/// (in days) left before the Evaluation Period is over
	/// </summary>
	public class clsLicenseKeySingleton
	{
		
		/// <summary>
		/// The evaluation period in days, counted from the stored start date by TimeRemaining.
		/// </summary>
		const  int  m_Eval_Days = 6;

		//Private Static Variables
		private static clsLicenseKeySingleton uniqueInstance;

		private RegistryKey key;
		
		//If the registered key is valid
		private bool m_KeyIsValid;

		//Our very important DateString key
		//HKey_Current_User/Software/MicAppII/Zone
		private static string strSubDateKey = "Software\\MicAppII\\Zone";

		//Custom Properties for Key Generation
		private static string m_strEncryptionKey = string.Empty;
		private static string m_FileName = string.Empty;
		private static bool m_continueEncryption = false;

		public clsLicenseKeySingleton()
		{}

		/// <summary>
		/// Creates the instance on the first call and returns it after that. The constructor is
		/// public too, so other instances can exist. They share the static fields but not key or
		/// m_KeyIsValid.
		/// </summary>
		public static clsLicenseKeySingleton GetInstance()
		{
			//Initialize the instance if it doesn't exists
			if(uniqueInstance == null)
			{uniqueInstance = new clsLicenseKeySingleton();}
			return uniqueInstance;
		}

		public bool KeyIsValid
		{
			get{return m_KeyIsValid;}
		}
		public string EncKey
		{
			get{return m_strEncryptionKey;}
			set{m_strEncryptionKey = value;}
		}
		public string FileName
		{
			get{return m_FileName;}
			set{m_FileName = value;}
		}
		public bool ContinueEncryption
		{
			get{return m_continueEncryption;}
			set{m_continueEncryption = value;}
		}
		/// <summary>
		/// This leaves the key field holding a closed key. The SetValue writers need the writable
		/// key from CreateKey. OpenKey opens the key read-only.
		/// </summary>
		public bool CheckForKey()
		{
			key = Registry.CurrentUser.OpenSubKey(strSubDateKey);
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
		public void CreateKey()
		{
			key = Registry.CurrentUser.CreateSubKey(strSubDateKey);
		}
		public void DeleteKey()
		{
			Registry.CurrentUser.DeleteSubKey(strSubDateKey);
		}
		public void CreatePaidKey()
		{
			key = Registry.CurrentUser.CreateSubKey("Software\\MicApp\\Py");
		}
		public string ReadKey()
		{
			//Read the key from text file (Unencrypted Key)
			string strLicensingKey;
			string path = Application.ExecutablePath;
			// For C:\App\run.exe, i points at the last separator and the path becomes C:\App.
			int i = path.LastIndexOfAny(new char[] { '\\', '/' });
			//Set the path to Parent Directory of Executable
			path = path.Substring(0,i);
			//Append the name of the file we want to read
            path = path + "\\License.txt";
            
			if(File.Exists(path))
			{
				try
				{
					using(StreamReader tmpSR = File.OpenText(path))
					{
						strLicensingKey = null;
						// ReadLine returns null for an empty file, so an empty file gives null
						// here, not "".
						strLicensingKey = tmpSR.ReadLine();
						return strLicensingKey;
					}
				}
				catch(FileNotFoundException)
				{
					return "";
				}
			}
			else
			{
				return "";
			}
		}
		public void AddKey(string strKeyVal)
		{
			string path = Application.ExecutablePath;
			int i = path.LastIndexOfAny(new char[] { '\\', '/' });
			//Set the path to Parent Directory of Executable
			path = path.Substring(0,i);
			//Append the name of the file we want to write to
			path = path + "\\License.txt";
			StreamWriter sro;
			// Replaces any existing License.txt. m_KeyIsValid is set without checking strKeyVal.
			sro = new StreamWriter(path);
			sro.WriteLine(strKeyVal);
			sro.Close();
			m_KeyIsValid = true;
		}
		public void AddKeyToReg(string strKeyVal)
		{
			key.SetValue("Lic",strKeyVal);
		}
		public string WriteDateToFile()
		{
			string path = Application.ExecutablePath;
			int i = path.LastIndexOfAny(new char[] { '\\', '/' });
			//Set the path to Parent Directory of Executable
			path = path.Substring(0,i);
			//Append the name of the file we want to write to
			path = path + "\\LicenseDate.txt";

			string dtZero = DateTime.Now.ToLongDateString();
			StreamWriter sro;
			sro = new StreamWriter(path);
			sro.WriteLine(dtZero);
			sro.Close();
			return dtZero;
		}
		public void WriteDateToRegistry(string strDate)
		{
			key.SetValue("Date",strDate);
		}
		public string WriteDateToRegistry()
		{
			string dtZero = DateTime.Now.ToLongDateString();
			key.SetValue("DateOverload",dtZero);
			return dtZero;
		}
		public void WritePaidToRegistry()
		{
			key.SetValue("Py","7044928");
		}
		public string ReadFromFile()
		{
			//Read the first written date from text file
			//do not encrypt this information
			string strDate;
			string path = Application.ExecutablePath;
			int i = path.LastIndexOfAny(new char[] { '\\', '/' });
			//Set the path to Parent Directory of Executable
			path = path.Substring(0,i);
			//Append the name of the file we want to read
			path = path + "\\LicenseDate.txt";
			if(File.Exists(path))
			{
				try
				{
					using(StreamReader tmpSR = File.OpenText(path))
					{
						strDate = null;
						strDate = tmpSR.ReadLine();
						return strDate;
					}
				}
				catch(FileNotFoundException)
				{
					return "";
				}
			}
			else
			{
				return "";
			}
		}
		/// <summary>
		/// regKey picks both the subkey and the value name. Names not listed return an empty
		/// string. Where the subkey is missing, the first three cases also return an empty string.
		/// </summary>
		public string ReadFromRegistry(string regKey)
		{
			string storedKey ="";
			bool isPaid = false;

			switch(regKey)
			{
				case @"Software\MicAppII\Zone":
					key = Registry.CurrentUser.OpenSubKey(regKey);
					if(key != null)
						storedKey = Convert.ToString(key.GetValue("Date"));
					break;
				case "Lic":
					key = Registry.CurrentUser.OpenSubKey(@"Software\MicAppII\Py");
					if(key != null)
						storedKey = Convert.ToString(key.GetValue("Lic"));
					break;
				case "DateOverload":
					key = Registry.CurrentUser.OpenSubKey(strSubDateKey);
					if(key != null)
						storedKey = Convert.ToString(key.GetValue(regKey));
					break;
				// Looks for a Py subkey under the parent. If there is none, CreatePaidKey and
				// WritePaidToRegistry create the value and it is read back from that key.
				case @"Software\MicAppII\Py":
					int LastSlash = regKey.LastIndexOf(@"\");
					string strParentFolder = regKey.Substring(0,LastSlash);
					key = Registry.CurrentUser.OpenSubKey(strParentFolder);
					string[] strFolders = key.GetSubKeyNames();
					for(int i=0;i<strFolders.Length;i++)
					{
						if(strFolders[i].ToString() == "Py")
						{
							isPaid = true;
							break;
						}
					}
					if(isPaid == true)
					{
						key = Registry.CurrentUser.OpenSubKey(regKey);
						if(key!= null)
							storedKey = Convert.ToString(key.GetValue("Py"));
					}
					else
					{
						CreatePaidKey();
						WritePaidToRegistry();
						storedKey = Convert.ToString(key.GetValue("Py"));
					}
					break;
			}
			return storedKey;
		}
		public void OpenKey()
		{
			key = Registry.CurrentUser.OpenSubKey(strSubDateKey);
		}
		public void CloseKey()
		{
			// Closes the Registry.CurrentUser root handle. The key field stays as it is.
			Registry.CurrentUser.Close();
		}
		public int TimeRemaining(string strFileDate)
		{
			try
			{
				DateTime dtNow = new DateTime();
				DateTime dtZeroT = new DateTime();
				DateTime dtZero = new DateTime();
				TimeSpan tToday = new TimeSpan();
				TimeSpan eToday = new TimeSpan();
				
				dtNow = DateTime.Now;
			
				// Parsing uses the current culture. Text that cannot be parsed throws
				// FormatException, which is handled below. A null string gives DateTime.MinValue,
				// so the period reads as ended.
				dtZeroT = Convert.ToDateTime(strFileDate);
				dtZero = Convert.ToDateTime(strFileDate);

				//Program is SHAREWARE. Allow 6 days without
				//requiring registration. 

				dtZeroT = dtZeroT.AddDays(m_Eval_Days);
			
				// TimeSpan.Days truncates. With a start 2.5 days ago, tToday is 3.5 days, so 3
				// days are left. With a start just now the count is 5. With a start 7 days ago it
				// is -1, so the period has ended.
				tToday = dtZeroT.Subtract(dtNow);
				eToday = dtZero.Subtract(dtNow);

				string strAllDaysB = Convert.ToString(eToday.Days);
				
				// A start date more than a day ahead of now is treated as a clock problem.
				if(Convert.ToInt32(strAllDaysB) > 0)
					throw new FormatException();
                
				string strThisDay =Convert.ToString(tToday.Days);
				

				//If int32 (string of days left) is less than m_Eval_Days
				if(Convert.ToInt32(strThisDay) < m_Eval_Days)
				{
					//All OK
				
					//Announce the remaining days left
					if(Convert.ToInt32(strThisDay) > 0)
					{
						MessageBox.Show("There are " + strThisDay + " days remaining " +
							"\nin the Evaluation Period. " +
							"\n\nDuring Evaluation: " +
							"\n\n  The application will " +
							"\n  remain fully functional." +
							"\n\nClick 'Cancel' in Registration " +
							"window to continue.",
                            "Trial Version",
							MessageBoxButtons.OK,
							MessageBoxIcon.Exclamation);

						return Convert.ToInt32(strThisDay);
					}
					else
					{
						MessageBox.Show("The Evauation Period has ended. " +
							"\nPlease enter a Licensing Key " +
							"\nto continue using this program.",
							"End of Evaluation",
							MessageBoxButtons.OK,
							MessageBoxIcon.Hand);
						return 0;
					}
				}
				else
				{
					// This is reached when Days is 6, which only happens with a start date up to a
					// day ahead. So any future start date ends in the clock-problem message.
					throw new FormatException();
				}
			}
			catch(FormatException)
			{
				//Quit the program
				MessageBox.Show("There is a problem " +
					" \nwith the System DateTime. " +
					"\nThe program will now terminate.",
					"Program Termination");
				
				// Returns 0 after showing the message. The method itself does not end the program.
				return(0);
			}
		}
	}
}
