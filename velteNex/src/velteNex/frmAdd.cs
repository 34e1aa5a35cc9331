/*
 * Keeps two XML lists in a Data folder beside the executable: Crawl_URL.xml of URLs and
 * Search_Phrases.xml of phrases. Each list is a root of Item elements with a numeric ID and a URL
 * or Phrase child. A constructor's selection number, 0 to 5, picks adding, updating or removing
 * one URL or phrase. Save runs CheckURL, which checks URL text and calls PrepareFileLocation; that
 * creates a missing folder or file, or else dispatches to AppendData, UpdateData or RemoveData,
 * the last followed by Re_Order_List. URL actions then repeat the change in Settings.xml through
 * clsData.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Xml;
using System.IO;

using System.Security.Cryptography;

using Microsoft.Win32;

using Utilities;
using velteNex.App_Code;

namespace velteNex
{
    public partial class frmAdd : Form
    {
        #region GLOBAL VARIABLES

        /// <summary>
        /// Log file name. CreateNewFile writes a failure message to this file inside m_app_path.
        /// </summary>
        private string strErrorFile = "Error_Log.txt";
        /// <summary>
        /// CodeBase is a URI, so this directory starts with a file: prefix that frmAdd_Load strips
        /// before any list file is opened. List file names are later joined to it with a leading
        /// backslash.
        /// </summary>
        private string m_app_path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase) + @"\Data";
        /// <summary>
        /// frmAdd_Load does not strip this path. CheckURL appends the Settings.xml name and passes
        /// the result through Util.formatPathString before clsData uses it.
        /// </summary>
        private string m_settings_path =  Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase);

        // intFileType
        //    0 - URL
        //    1 - Search Phrase

        private int selectionType = 0;
        /// <summary>
        /// ID of the entry being edited. UpdateData and RemoveData look up the Item by this value,
        /// and it stays empty with the one-argument constructor.
        /// </summary>
        private string itemID = "";
        /// <summary>
        /// Text of the entry as it stood when the form opened. UpdateData rewrites only an Item
        /// whose URL or Phrase still equals it, and the Settings.xml update receives it as the old
        /// value.
        /// </summary>
        private string itemText = "";

        #endregion

        /*
         * 
         * ***********************************************************************
         *                                                                      
         *  METHOD: frmAdd()
         * 
         * ***********************************************************************
         * 
         */
        public frmAdd(int selection)
        {
            // This constructor sets no item, so the Save button keeps its designer caption.
            // UpdateData and RemoveData, which match on itemID, then find no Item carrying a
            // numeric ID. InitializeComponent does not read selectionType, so assigning it first
            // is harmless.
            selectionType = selection;

            InitializeComponent();
        }

        public frmAdd(int selection, string item_id, string item_text)
        {
            // Must come first, because txtBoxAdd and btnSave are created by InitializeComponent.
            // Touching them before this call would throw NullReferenceException.
            InitializeComponent();

            selectionType = selection;
            itemID = item_id;
            itemText = item_text;

            // The box starts with the entry's current text. For a removal the box is disabled, so
            // this same text reaches the Settings.xml removal in CheckURL.
            txtBoxAdd.Text = item_text;
            
            // selectionType
            // 0 - Add URL
            // 1 - Update URL
            // 2 - Remove URL
            // 3 - Add Search Phrase
            // 4 - Update Search Phrase
            // 5 - Remove Search Phrase

            switch (selectionType)
            {
                // A number outside 0 to 5 matches no case and leaves the designer's '&Save'
                // caption. The captions set here carry no &, so they have no Alt access key.
                case 0:
                case 3:
                    btnSave.Text = "Save";
                    break;
                case 1:
                case 4:
                    btnSave.Text = "Update";
                    break;
                case 2:
                case 5:
                    btnSave.Text = "Remove";
                    // RemoveData matches the list Item on itemID alone, so the box text plays no
                    // part in which list Item goes.
                    txtBoxAdd.Enabled = false;
                    break;
            }
        }

        /*
         * 
         * ***********************************************************************
         *                                                                      
         *  Method: btnCancel_Click()
         * 
         * ***********************************************************************
         * 
         */
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without writing any file and without setting Util.refresh.
            Close();
        }

        /*
         * 
         * ***********************************************************************
         *                                                                      
         *  Method: btnSave_Click()
         * 
         * ***********************************************************************
         * 
         */
        private void btnSave_Click(object sender, EventArgs e)
        {
            // CheckURL handles all six selections, search phrases as well as URLs.
            CheckURL();
        }

        /*
         * 
         * ***********************************************************************
         *                                                                      
         *  Method: CheckURL()
         * 
         *  Purpose: Checks for valid url string
         * 
         * ***********************************************************************
         * 
         */
        private void CheckURL()
        {
            // Receives the error text from PrepareFileLocation. A later clsData call replaces it
            // with its own error text.
            string strErrLog = string.Empty;
            string strMsg = string.Empty;

            // selectionType
            // 0 - Add URL
            // 1 - Update URL
            // 2 - Remove URL
            // 3 - Add Search Phrase
            // 4 - Update Search Phrase
            // 5 - Remove Search Phrase

            switch (selectionType)
            {
                // Add and Update share the URL checks. They differ only in their message and in
                // which list and Settings.xml writes follow.
                case 0: // Add URL
                case 1: // Update URL
                    if (selectionType == 0) strMsg = "URL Saved";
                    else if (selectionType == 1) strMsg = "URL Updated";

                    // get path
                    Alt_Uri baseUri;
                    string strURL;

                    try
                    {
                        if (txtBoxAdd.Text == "" || !txtBoxAdd.Text.Contains("http")
                            && !txtBoxAdd.Text.Contains("www"))
                        {
                            // Thrown without a message, so the catch below shows the framework's
                            // default UriFormatException text under the 'Invalid URL' title.
                            throw new System.UriFormatException();
                        }

                        // Text without a scheme, such as www.site.com, is parsed with http://
                        // added; a malformed entry throws here.
                        if (txtBoxAdd.Text.Contains(@"://"))
                            baseUri = new Alt_Uri(txtBoxAdd.Text);
                        else
                            baseUri = new Alt_Uri(@"http://" + txtBoxAdd.Text);

                        // The URL from Alt_Uri, not the raw text, is what the validity check tests;
                        // the lists store the text as typed.
                        strURL = Convert.ToString(baseUri);

                        // A false result only shows the red label, leaving the form open for
                        // another attempt.
                        if (Web.Is_URL_Valid(strURL))
                        {
                            if (selectionType == 0) // add
                            {
                                // Settings.xml is touched only after the list file write returns
                                // true. Otherwise that write's error text goes to the label.
                                if (PrepareFileLocation(0, out strErrLog))
                                {
                                    clsData cData = new clsData();
                                    // Extends the field in place, so from here on it holds the
                                    // full Settings.xml path.
                                    m_settings_path += @"\Settings.xml";
                                    m_settings_path = Util.formatPathString(m_settings_path);

                                    // A failed Settings.xml write is told after the success message
                                    // of the list file.
                                    bool blnOK = cData.AddData(m_settings_path, "-1", txtBoxAdd.Text, out strErrLog);
                                    if (!blnOK) strMsg += Environment.NewLine + strErrLog;
                                    
                                    // Set only on the success paths of CheckURL; each failure
                                    // branch leaves it as it was.
                                    Util.refresh = true;

                                    // The message box blocks until dismissed. Only after that is
                                    // the form disposed.
                                    MessageBox.Show(strMsg, "Information");

                                    // Dispose closes and releases the form. The remaining
                                    // statements only leave the switch and do not read any
                                    // control.
                                    this.Dispose();
                                }
                                else
                                {
                                    // The label stays until the next edit of the box, when
                                    // txtBoxAdd_TextChanged hides and empties it.
                                    errorLabel.Visible = true;
                                    errorLabel.ForeColor = Color.Red;
                                    errorLabel.Text = strErrLog;
                                }
                            }
                            else // update
                            {
                                // Update goes through PrepareFileLocation with file type 0 as
                                // well. That method picks UpdateData from selectionType 1.
                                if (PrepareFileLocation(0, out strErrLog))
                                {
                                    clsData cData = new clsData();
                                    m_settings_path += @"\Settings.xml";
                                    m_settings_path = Util.formatPathString(m_settings_path);

                                    // Settings.xml is updated with the raw text box value, as
                                    // the list file is.
                                    bool blnOK = cData.UpdateSettingsData(m_settings_path, itemText, txtBoxAdd.Text, out strErrLog);
                                    // A Settings.xml failure still counts as saved. The form
                                    // closes, and the error follows the success text in the
                                    // message box.
                                    if (!blnOK) strMsg += Environment.NewLine + strErrLog;

                                    Util.refresh = true;

                                    MessageBox.Show(strMsg, "Information");

                                    this.Dispose();
                                }
                                else
                                {
                                    errorLabel.Visible = true;
                                    errorLabel.ForeColor = Color.Red;
                                    errorLabel.Text = strErrLog;
                                }
                            }
                        }
                        else
                        {
                            errorLabel.Visible = true;
                            errorLabel.ForeColor = Color.Red;
                            errorLabel.Text = "The Url entered is invalid.";
                            // Repaints at once so the label appears before control returns to the
                            // message loop.
                            this.Refresh();
                        }
                    }
                    catch (UriFormatException ex)
                    {
                        // Handles the empty or scheme-less entry rejected above and any
                        // UriFormatException raised while the URL is parsed. The form stays open.
                        MessageBox.Show(ex.Message, "Invalid URL");
                    }
                    catch (Exception ex)
                    {
                        // Handles any other exception thrown in the try, such as one from the
                        // clsData or Util calls. Its message is shown under 'Information' and the
                        // form stays open. In the add and update paths the list file may already
                        // have been written by then.
                        MessageBox.Show(ex.Message, "Information");
                    }

                    break;

                // Removal skips every URL check; the entry is taken as it stands in the list.
                // These calls sit outside any try, so an exception from them leaves CheckURL.
                case 2: // Remove URL

                    strMsg = "URL Removed from list.";

                    // File type 0 targets Crawl_URL.xml, and selectionType 2 makes
                    // PrepareFileLocation call RemoveData.
                    if (PrepareFileLocation(0, out strErrLog))
                    {
                        clsData cData = new clsData();
                        m_settings_path += @"\Settings.xml";
                        m_settings_path = Util.formatPathString(m_settings_path);

                        // The Settings.xml removal uses the disabled box's text. That text is
                        // itemText when the three-argument constructor filled it, and empty
                        // otherwise.
                        bool blnOK = cData.RemoveData(m_settings_path, "-1", txtBoxAdd.Text, out strErrLog);
                        if (!blnOK) strMsg += Environment.NewLine + strErrLog;
                
                        // Set after the list removal succeeded, even when the Settings.xml removal
                        // reported an error.
                        Util.refresh = true;

                        MessageBox.Show(strMsg, "Information");

                        this.Dispose();
                    }
                    else
                    {
                        // A failed list removal keeps the form open with the error in red.
                        errorLabel.Visible = true;
                        errorLabel.ForeColor = Color.Red;
                        errorLabel.Text = strErrLog;
                        this.Refresh();
                    }
                    
                    break;
                // Phrases get no content check, so any text, empty included, is written.
                // Settings.xml is not involved in phrase actions.
                case 3: // Add Search Phrase
                case 4: // Update Search Phrase
                case 5: // Remove Search Phrase
                    if (selectionType == 3) strMsg = "Search Phrase Saved";
                    else if (selectionType == 4) strMsg = "Search Phrase Updated";
                    else strMsg = "Search Phrase Removed";

                    // File type 1 selects Search_Phrases.xml. PrepareFileLocation picks the action
                    // from selectionType 3, 4 or 5.
                    if (PrepareFileLocation(1, out strErrLog))
                    {
                        // Phrase actions end as the URL ones do: flag set, message shown, form
                        // disposed.
                        Util.refresh = true;

                        MessageBox.Show(strMsg, "Information");

                        this.Dispose();
                    }
                    else
                    {
                        // On failure strErrLog holds the text reported by the list writer or
                        // 'Unable to create file path.'
                        errorLabel.Visible = true;
                        errorLabel.ForeColor = Color.Red;
                        errorLabel.Text = strErrLog;
                        this.Refresh();
                    }

                    break;
            }
        }

        #region INPUT Public Methods

        /*
         * 
         * ***********************************************************************
         *                                                                      
         *  Method: PrepareFileLocation()
         * 
         * ***********************************************************************
         * 
         */
        private bool PrepareFileLocation(int intFileType, out string strError)
        {
            // Returns true only when the chosen list write succeeded. strError is then empty, or
            // holds the text reported by the writer or by this method.
            strError = string.Empty;

            string strFile = string.Empty;

            bool blnOK = false;

            switch (intFileType)
            {
                case 0: // Site URLs

                    // Leading backslash, because m_app_path ends with the Data folder name and has
                    // no trailing separator.
                    strFile = @"\Crawl_URL.xml";

                    // The Data folder is checked first. If it is missing, Util.CreatePath makes it
                    // and a new file is written straight away.
                    if (Util.DoesPathExist((int)Enumerations.PathTypes.Directory, m_app_path, true))
                    {
                        // When the file is missing, the else branch creates it holding the box's
                        // text as Item 0, whatever the selection. So an update or removal on a
                        // missing file also writes a new list with that text and returns its
                        // result.
                        if (Util.DoesPathExist((int)Enumerations.PathTypes.File, m_app_path + strFile, true))
                        {
                            // File exists
                            switch (selectionType)
                            {
                                // A selection outside 0 to 2 matches no case here and returns
                                // false with an empty strError. CheckURL only passes type 0 for
                                // selections 0 to 2.
                                case 0:
                                    blnOK = AppendData(m_app_path + strFile, 0, out strError);
                                    break;
                                case 1:
                                    blnOK = UpdateData(m_app_path + strFile, 0, out strError);
                                    break;
                                case 2:
                                    blnOK = RemoveData(m_app_path + strFile, 0, out strError);
                                    break;
                            }
                        }
                        else
                        {
                            // create file
                            blnOK = CreateNewFile(m_app_path + strFile, 0, out strError);
                        }
                    }
                    else
                    {
                        // create path first
                        if (Util.CreatePath(m_app_path, true))
                            blnOK = CreateNewFile(m_app_path + strFile, 0, out strError);
                        else
                        {
                            // Reached only when both the folder test and Util.CreatePath fail.
                            strError = "Unable to create file path.";
                            blnOK = false;
                        }
                    }

                    break;

                case 1: // Search Phrases

                    // Same flow as the URL case, for Search_Phrases.xml, with the action chosen
                    // from selectionType 3 to 5.
                    strFile = @"\Search_Phrases.xml";

                    if (Util.DoesPathExist((int)Enumerations.PathTypes.Directory, m_app_path, true))
                    {
                        if (Util.DoesPathExist((int)Enumerations.PathTypes.File, m_app_path + strFile, true))
                        {
                            // File exists
                            switch (selectionType)
                            {
                                // A selection outside 3 to 5 matches no case, leaving blnOK false
                                // and strError empty.
                                case 3:
                                    blnOK = AppendData(m_app_path + strFile, 1, out strError);
                                    break;
                                case 4:
                                    blnOK = UpdateData(m_app_path + strFile, 1, out strError);
                                    break;
                                case 5:
                                    blnOK = RemoveData(m_app_path + strFile, 1, out strError);
                                    break;
                            }
                        }
                        else
                        {
                            // create file
                            blnOK = CreateNewFile(m_app_path + strFile, 1, out strError);
                        }
                    }
                    else
                    {
                        // create path first
                        if (Util.CreatePath(m_app_path, true))
                            blnOK = CreateNewFile(m_app_path + strFile, 1, out strError);
                        else
                        {
                            strError = "Unable to create file path.";
                            blnOK = false;
                        }
                    }

                    break;
            }

            // False reaches CheckURL, which then shows strError in the red label.
            return blnOK;
        }

        #endregion

        #region EVENTS

        private void txtBoxAdd_TextChanged(object sender, EventArgs e)
        {
            // Any edit of the box clears an error that CheckURL put on the label.
            errorLabel.Visible = false;
            errorLabel.Text = "";
        }

        #endregion

        #region Main Functions

        /*
        * 
        * ***********************************************************************************************
        *                                                                      
        *  Method: AppendData()
        * 
        * Purpose: appends new set of root elements that match expression
        * 
        * ***********************************************************************************************
        * 
        */
        private bool AppendData(string path_and_filename, int intFileType, out string strError)
        {
            // Appends one Item to an existing list, using an ID one past the last Item's ID in
            // document order and the box text as its URL or Phrase child. It returns false with
            // the exception message on any load, parse or save failure.
            bool blnOK = false;

            // Holds the last ID read, and stays 0 when the list has no Item.
            int ctr = 0;

            strError = "";

            switch (intFileType)
            {
                case 0: // Base URL
                    // read existing systems information								

                    try
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.Load(path_and_filename);

                        // The document's children include the declaration and comments, so only
                        // the Element node, which is the root, is scanned.
                        foreach (XmlNode mainNode in doc.ChildNodes)
                        {
                            if (mainNode.NodeType == XmlNodeType.Element)
                            {
                                foreach (XmlNode itemNode in mainNode)
                                {
                                    if (itemNode.Name == "Item") // siteaddresses
                                    {
                                        if (itemNode.Attributes != null)
                                        {
                                            foreach (XmlAttribute attribItem in itemNode.Attributes)
                                            {
                                                if (attribItem.Name == "ID")
                                                {
                                                    // Each ID found overwrites ctr, so it ends as the
                                                    // last Item's ID rather than the largest;
                                                    // Re_Order_List keeps IDs sequential so the two
                                                    // agree. A non-numeric ID makes int.Parse throw
                                                    // FormatException, and the append fails.
                                                    ctr = int.Parse(attribItem.Value);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // IDs 0, 1, 2 give 3. A root with no Item leaves ctr at 0, so the first
                        // appended Item gets ID 1.
                        ctr += 1;

                        //Create a document object and pass the existing XML to it.
                        XmlDocument document = new XmlDocument();
                        // A second load of the same file is the one edited and saved. The first
                        // load served only the ID scan.
                        document.Load(path_and_filename);

                        // Create a comment to display the time when the changes are being done.
                        XmlComment comment = document.CreateComment("Modified @ " + DateTime.Now.ToString());

                        // Get the root element and insert the comment at the top of the file.
                        XmlElement root = document.DocumentElement;
                        // Each append adds another 'Modified @' comment ahead of the root, so
                        // these comments pile up in the file. The time text follows the current
                        // culture's format.
                        document.InsertBefore(comment, root);

                        XmlElement parentNode = document.CreateElement("Item");

                        XmlAttribute att = document.CreateAttribute("ID");
                        // The new ID is written as plain decimal text, the form int.Parse reads
                        // back on the next append.
                        att.InnerText = ctr.ToString();
                        parentNode.Attributes.Append(att);

                        XmlElement thisURL = document.CreateElement("URL");
                        thisURL.InnerText = txtBoxAdd.Text;

                        // The new Item goes last under the root, so the next append's scan reads
                        // it last and counts on from its ID.
                        document.DocumentElement.AppendChild(parentNode);
                        parentNode.AppendChild(thisURL);
                        // Saving rewrites the whole file from the edited document.
                        document.Save(path_and_filename);

                        blnOK = true;
                    }
                    catch (Exception ex)
                    {
                        // Unlike CreateNewFile, this method does not write failures to the error
                        // log.
                        strError = ex.Message;
                    }

                    break;
                // Same steps for Search_Phrases.xml, with a Phrase child in place of URL.
                case 1: // Search_Phrase							

                    try
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.Load(path_and_filename);

                        foreach (XmlNode mainNode in doc.ChildNodes)
                        {
                            if (mainNode.NodeType == XmlNodeType.Element)
                            {
                                foreach (XmlNode itemNode in mainNode)
                                {
                                    if (itemNode.Name == "Item") // searchphrases
                                    {
                                        if (itemNode.Attributes != null)
                                        {
                                            foreach (XmlAttribute attribItem in itemNode.Attributes)
                                            {
                                                if (attribItem.Name == "ID")
                                                {
                                                    ctr = int.Parse(attribItem.Value);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        ctr += 1;

                        //Create a document object and pass the existing XML to it.
                        XmlDocument document = new XmlDocument();
                        document.Load(path_and_filename);

                        // Create a comment to display the time when the changes are being done.
                        XmlComment comment = document.CreateComment("Modified @ " + DateTime.Now.ToString());

                        // Get the root element and insert the comment at the top of the file.
                        XmlElement root = document.DocumentElement;
                        document.InsertBefore(comment, root);

                        XmlElement parentNode = document.CreateElement("Item");

                        XmlAttribute att = document.CreateAttribute("ID");
                        att.InnerText = ctr.ToString();
                        parentNode.Attributes.Append(att);

                        XmlElement thisPhrase = document.CreateElement("Phrase");
                        // The text is stored as typed. XmlDocument escapes markup characters such
                        // as < and & when saving.
                        thisPhrase.InnerText = txtBoxAdd.Text;

                        document.DocumentElement.AppendChild(parentNode);
                        parentNode.AppendChild(thisPhrase);
                        document.Save(path_and_filename);

                        blnOK = true;
                    }
                    catch (Exception ex)
                    {
                        strError = ex.Message;
                    }

                    break;
            }

            // True only after the save completed.
            return blnOK;
        }

        /*
        * 
        * ***********************************************************************************************
        *                                                                      
        *  Method: CreateNewFile()
        * 
        * Purpose: This method will create the output file
        * 
        * ***********************************************************************************************
        * 
        */
        private bool CreateNewFile(string path_and_filename, int intFileType, out string strError)
        {
            // Writes a new list holding only the box's text as Item 0, replacing any file at that
            // path. It returns false after logging the message if writing fails.
            strError = string.Empty;

            bool blnOK = false;

            XmlTextWriter writer = null;

            switch (intFileType)
            {
                case 0: // Site URLs
                    try
                    {
                        //write to file                    
                        writer = new XmlTextWriter(path_and_filename, null);
                        // With a null encoding the writer produces UTF-8 and leaves the encoding
                        // attribute out of the declaration. Output is indented six spaces per
                        // level.
                        writer.Formatting = Formatting.Indented;
                        writer.Indentation = 6;
                        writer.Namespaces = false;
                        // Writes the XML declaration, then the creation-time comment ahead of the
                        // root, in current-culture time format.
                        writer.WriteStartDocument();
                        writer.WriteComment("Created @ " + DateTime.Now.ToString());
                        writer.WriteStartElement("SiteAddresses");

                        writer.WriteStartElement("Item");
                        // The first Item is numbered 0, which matches the 0-based numbering
                        // Re_Order_List applies.
                        writer.WriteAttributeString("ID", "0");
                        writer.WriteElementString("URL", txtBoxAdd.Text);
                        writer.WriteEndElement();

                        // Closes the root element. Flush then pushes the buffered text to the file
                        // before Close runs in finally.
                        writer.WriteEndElement();
                        writer.Flush();

                        blnOK = true;
                    }
                    catch (Exception ex)
                    {
                        // The error goes to the log file and back to the caller in strError.
                        Util.WriteToFile(m_app_path, strErrorFile, ex.Message, out strError);
                        strError = ex.Message;
                    }
                    finally
                    {
                        if (writer != null)
                        {
                            // Runs on success and failure alike and releases the file. writer is
                            // null only if its constructor threw, for example on a path that
                            // cannot be opened.
                            writer.Close();
                        }
                    }

                    break;
                case 1: // Search Phrases
                    try
                    {
                        //write to file                    
                        writer = new XmlTextWriter(path_and_filename, null);
                        writer.Formatting = Formatting.Indented;
                        writer.Indentation = 6;
                        writer.Namespaces = false;
                        writer.WriteStartDocument();
                        writer.WriteComment("Created @ " + DateTime.Now.ToString());
                        // Same layout, with SearchPhrases as the root and Phrase as the value
                        // element.
                        writer.WriteStartElement("SearchPhrases");

                        writer.WriteStartElement("Item");
                        writer.WriteAttributeString("ID", "0");
                        writer.WriteElementString("Phrase", txtBoxAdd.Text);
                        writer.WriteEndElement();

                        writer.WriteEndElement();
                        writer.Flush();

                        blnOK = true;
                    }
                    catch (Exception ex)
                    {
                        Util.WriteToFile(m_app_path, strErrorFile, ex.Message, out strError);
                        // Overwrites whatever Util.WriteToFile put in strError, so the caller sees
                        // the original exception text.
                        strError = ex.Message;
                    }
                    finally
                    {
                        if (writer != null)
                        {
                            writer.Close();
                        }
                    }

                    break;
            }

            return blnOK;
        }

        /*
        * 
        * ***********************************************************************************************
        *                                                                      
        *  Method: frmAdd_Load()
        * 
        * ***********************************************************************************************
        * 
        */
        private void frmAdd_Load(object sender, EventArgs e)
        {
            // strip off file: from path
            m_app_path = m_app_path.Replace("file:\\", "").Replace("file:", "");
            // Runs when the form is first shown, before any Save click can use m_app_path. With
            // the line above, 'file:\C:\App\Data' becomes 'C:\App\Data'; 'file:\' is removed
            // before 'file:' so that its backslash goes as well. This line handles a capitalised
            // 'File:\'.
            m_app_path = m_app_path.Replace("File:\\", "");
        }

        /*
        * 
        * ***********************************************************************************************
        *                                                                      
        *  Method: UpdateData()
        * 
        * Purpose: updates set of root elements that match expression
        * 
        * ***********************************************************************************************
        * 
        */
        private bool UpdateData(string path_and_filename, int intFileType, out string strError)
        {
            // Rewrites the URL or Phrase of the Item whose ID equals itemID and whose current text
            // still equals itemText. It returns true only if such an Item was found and the file
            // saved.
            bool blnOK = false;

            bool is_already_updated = false;

            strError = "";

            switch (intFileType)
            {
                case 0: // Base URL

                    try
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.Load(path_and_filename);

                        // Only the Element child, the root, is searched; the declaration and
                        // comments are skipped.
                        foreach (XmlNode mainNode in doc.ChildNodes)
                        {
                            if (mainNode.NodeType == XmlNodeType.Element)
                            {
                                foreach (XmlNode itemNode in mainNode)
                                {
                                    if (itemNode.Name == "Item") // siteaddresses
                                    {
                                        if (itemNode.Attributes != null)
                                        {
                                            foreach (XmlAttribute attribItem in itemNode.Attributes)
                                            {
                                                if (attribItem.Name == "ID")
                                                {
                                                    // Both ID and old text must match. An Item with the
                                                    // right ID but different text is left alone.
                                                    if (attribItem.Value == itemID)
                                                    {
                                                        foreach (XmlNode valueNode in itemNode)
                                                        {
                                                            // Only a child named URL is compared; any other
                                                            // children of the Item are ignored.
                                                            if (valueNode.Name == "URL")
                                                            {
                                                                if (valueNode.InnerText == itemText)
                                                                {
                                                                    valueNode.InnerText = txtBoxAdd.Text;
                                                                    is_already_updated = true;
                                                                    // C# break leaves only the innermost loop. The flag
                                                                    // is therefore tested again at each enclosing level,
                                                                    // which stops the whole search after the first
                                                                    // match.
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }

                                                if (is_already_updated)
                                                {
                                                    break;
                                                }
                                            }
                                        }
                                    }

                                    if (is_already_updated)
                                    {
                                        break;
                                    }
                                }
                            }

                            if (is_already_updated)
                            {
                                break;
                            }
                        }

                        // Nothing matched when the entry was changed or removed since the list
                        // was read; that is reported, not shown as an update.
                        if (!is_already_updated) strError = "The entry was changed or removed since the list was opened.";

                        // The file is saved whether or not a match was found.
                        doc.Save(path_and_filename);

                        // A false result makes CheckURL show the text above in the red label and
                        // keep the form open.
                        blnOK = is_already_updated;
                    }
                    catch (Exception ex)
                    {
                        // A load or save failure returns false with the exception message.
                        strError = ex.Message;
                    }

                    break;
                // Same search over Search_Phrases.xml, comparing Phrase children.
                case 1: // Search_Phrase

                    try
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.Load(path_and_filename);

                        foreach (XmlNode mainNode in doc.ChildNodes)
                        {
                            if (mainNode.NodeType == XmlNodeType.Element)
                            {
                                foreach (XmlNode itemNode in mainNode)
                                {
                                    if (itemNode.Name == "Item") // searchphrases
                                    {
                                        if (itemNode.Attributes != null)
                                        {
                                            foreach (XmlAttribute attribItem in itemNode.Attributes)
                                            {
                                                if (attribItem.Name == "ID")
                                                {
                                                    if (attribItem.Value == itemID)
                                                    {
                                                        foreach (XmlNode valueNode in itemNode)
                                                        {
                                                            if (valueNode.Name == "Phrase")
                                                            {
                                                                // The Phrase must still hold the text the form
                                                                // opened with.
                                                                if (valueNode.InnerText == itemText)
                                                                {
                                                                    valueNode.InnerText = txtBoxAdd.Text;
                                                                    is_already_updated = true;
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }

                                                if (is_already_updated)
                                                {
                                                    break;
                                                }
                                            }
                                        }
                                    }

                                    if (is_already_updated)
                                    {
                                        break;
                                    }
                                }
                            }

                            if (is_already_updated)
                            {
                                break;
                            }
                        }

                        if (!is_already_updated) strError = "The entry was changed or removed since the list was opened.";

                        doc.Save(path_and_filename);

                        // As for URLs, false sends the 'changed or removed' text to the label.
                        blnOK = is_already_updated;
                    }
                    catch (Exception ex)
                    {
                        strError = ex.Message;
                    }

                    break;
            }

            return blnOK;
        }

        /*
        * 
        * ***********************************************************************************************
        *                                                                      
        *  Method: RemoveData()
        * 
        * Purpose: Removes data
        * 
        * ***********************************************************************************************
        * 
        */
        private bool RemoveData(string path_and_filename, int intFileType, out string strError)
        {
            // Deletes the Item whose ID equals itemID, saves, then renumbers the remaining Items.
            // Only the ID is matched, not the text.
            bool blnOK = false;

            bool is_already_removed = false;

            strError = "";

            switch (intFileType)
            {
                case 0: // URL

                    try
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.Load(path_and_filename);

                        foreach (XmlNode mainNode in doc.ChildNodes)
                        {
                            if (mainNode.NodeType == XmlNodeType.Element)
                            {
                                foreach (XmlNode itemNode in mainNode)
                                {
                                    if (itemNode.Name == "Item") // siteaddresses
                                    {
                                        if (itemNode.Attributes != null)
                                        {
                                            foreach (XmlAttribute attribItem in itemNode.Attributes)
                                            {
                                                if (attribItem.Name == "ID")
                                                {
                                                    // An ID found in no Item removes nothing. The file
                                                    // is still saved and renumbered, and the method
                                                    // still returns true.
                                                    if (attribItem.Value == itemID)
                                                    {
                                                        // The whole Item leaves the file; the flag stops
                                                        // every loop right after.
                                                        mainNode.RemoveChild(itemNode);
                                                        is_already_removed = true;
                                                    }
                                                }

                                                if (is_already_removed)
                                                {
                                                    break;
                                                }
                                            }
                                        }
                                    }

                                    // The item loop enumerates mainNode's children, which
                                    // RemoveChild has just changed, so the loop has to end here.
                                    if (is_already_removed)
                                    {
                                        break;
                                    }
                                }
                            }

                            if (is_already_removed)
                            {
                                break;
                            }
                        }

                        is_already_removed = false;

                        // Saved before Re_Order_List, which reloads the file from disk and so must
                        // see the removal.
                        doc.Save(path_and_filename);

                        // re-order list
                        Re_Order_List(path_and_filename, out strError);

                        // Set whatever Re_Order_List returns. A renumbering failure shows only as
                        // text in strError, which CheckURL does not display when true comes back.
                        blnOK = true;
                    }
                    catch (Exception ex)
                    {
                        // A load or save failure returns false with the exception message.
                        strError = ex.Message;
                    }

                    break;
                // Same steps for Search_Phrases.xml.
                case 1: // Search Phrases

                    try
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.Load(path_and_filename);

                        foreach (XmlNode mainNode in doc.ChildNodes)
                        {
                            if (mainNode.NodeType == XmlNodeType.Element)
                            {
                                foreach (XmlNode itemNode in mainNode)
                                {
                                    if (itemNode.Name == "Item") // searchphrases
                                    {
                                        if (itemNode.Attributes != null)
                                        {
                                            foreach (XmlAttribute attribItem in itemNode.Attributes)
                                            {
                                                if (attribItem.Name == "ID")
                                                {
                                                    if (attribItem.Value == itemID)
                                                    {
                                                        mainNode.RemoveChild(itemNode);
                                                        is_already_removed = true;
                                                    }
                                                }

                                                if (is_already_removed)
                                                {
                                                    break;
                                                }
                                            }
                                        }
                                    }

                                    if (is_already_removed)
                                    {
                                        break;
                                    }
                                }
                            }

                            if (is_already_removed)
                            {
                                break;
                            }
                        }

                        is_already_removed = false;

                        doc.Save(path_and_filename);

                        // re-order list
                        Re_Order_List(path_and_filename, out strError);

                        blnOK = true;
                    }
                    catch (Exception ex)
                    {
                        strError = ex.Message;
                    }

                    break;
            }

            return blnOK;
        }

        private bool Re_Order_List(string path_and_filename, out string strError)
        {
            // Gives the ID attribute of each Item under the root the numbers 0, 1, 2 and so on, in
            // document order, then saves. Keeping IDs gap-free lets AppendData's last-ID-plus-one
            // rule produce the next number. Items without an ID keep no number and do not advance
            // the count.
            bool blnOK = false;

            strError = "";

            int ctr = 0;

            try
            {
                XmlDocument doc = new XmlDocument();
                // Loads the file RemoveData has just saved, so the removed Item is already gone.
                doc.Load(path_and_filename);

                foreach (XmlNode mainNode in doc.ChildNodes)
                {
                    if (mainNode.NodeType == XmlNodeType.Element)
                    {
                        foreach (XmlNode itemNode in mainNode)
                        {
                            if (itemNode.Name == "Item")
                            {
                                if (itemNode.Attributes != null)
                                {
                                    foreach (XmlAttribute attribItem in itemNode.Attributes)
                                    {
                                        // After a removal, Items A, C become 0 and 1.
                                        if (attribItem.Name == "ID")
                                        {
                                            attribItem.Value = Convert.ToString(ctr);
                                            ctr += 1;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Saved only after the whole pass, so a failure before this leaves the file as
                // RemoveData wrote it.
                doc.Save(path_and_filename);

                blnOK = true;

                return blnOK;
            }
            catch (Exception ex)
            {
                // Returns false with the exception message.
                strError = ex.Message;

                return blnOK;
            }
        }

        #endregion
    }
}
