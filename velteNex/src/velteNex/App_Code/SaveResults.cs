/*
 * Records URL hits, phrase matches and error messages as numbered Item elements in three XML
 * history files kept in a Data folder beside the assembly. Callers fill the public lists (and
 * violationsURL for matches), then call the matching Save method. That method holds a static lock
 * while PrepareFileLocation cleans the folder path, picks the file name, and either creates the
 * file or adds to it. CreateNewFile writes the root element and a first Item with ID 1; AppendData
 * reads the last stored ID and adds Items after it. The URL and error lists are emptied as entries
 * are written, but the match list and violationsURL are left as they are.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Reflection;
using System.IO;
using System.Threading;
using Utilities;

namespace velteNex.App_Code
{
    /// <summary>
    /// Each instance has its own lists and path, but all instances share historyLock and write the
    /// same three files.
    /// </summary>
    public class SaveResults
    {
        /// <summary>
        /// URLs waiting to be written to urlHistory.xml, one Item each in list order. Saving
        /// removes each entry once it is in the file, so the list must be refilled before the next
        /// SaveUrl.
        /// </summary>
        public List<String> saveCheckList = new List<string>();
        /// <summary>
        /// Written as the URL attribute of the URL_Location element in each Item that
        /// SaveViolations adds; nothing here resets it after a save.
        /// </summary>
        public string violationsURL = String.Empty;
        /// <summary>
        /// Phrases found at violationsURL; all of them go into one Item as Phrase_0, Phrase_1 and
        /// so on. Unlike the other two lists it is never cleared here, so a second save without
        /// clearing it repeats the same phrases under a new ID.
        /// </summary>
        public List<String> saveViolationsList = new List<string>();
        /// <summary>
        /// Error messages for errorHistory.xml. Like saveCheckList, it is drained as it is saved:
        /// each message becomes its own Item and leaves the list once written.
        /// </summary>
        public List<String> saveErrorList = new List<string>(); 

        /// <summary>
        /// Name of the plain text log, written in the same Data folder, that receives save
        /// failures.
        /// </summary>
        private String strErrorFile = "Error_Log.txt";
        /// <summary>
        /// Computed once per instance from the assembly's CodeBase URI; PrepareFileLocation strips
        /// the URI prefix before the value is used as a folder.
        /// </summary>
        private String m_app_path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase) + @"\Data";
        /// <summary>
        /// Shared by every instance: the three Save methods write the history files one save at a
        /// time, whichever page or thread the save comes from.
        /// </summary>
        private static readonly Object historyLock = new Object();

        /// <summary>
        /// When the history file has to be created and saveCheckList is empty, reading the first
        /// entry throws and the message is logged instead of a URL being saved.
        /// </summary>
        public void SaveUrl()
        {
            lock (historyLock) PrepareFileLocation((int)Enumerations.FileTypes.Urls);
        }

        /// <summary>
        /// Saves violationsURL and the whole saveViolationsList as one new Item.
        /// </summary>
        public void SaveViolations()
        {
            lock (historyLock) PrepareFileLocation((int)Enumerations.FileTypes.Matches);
        }

        /// <summary>
        /// Behaves like SaveUrl, including the logged failure when a new file is needed and
        /// saveErrorList is empty.
        /// </summary>
        public void SaveErrors()
        {
            lock (historyLock) PrepareFileLocation((int)Enumerations.FileTypes.Errors);
        }
  
        /// <summary>
        /// Runs under historyLock. Picks the file name from the type, makes sure the Data folder
        /// exists, then creates the file with CreateNewFile or extends it with AppendData. Any
        /// message they return is appended to the error log. For a type outside the three cases the
        /// name stays empty and neither helper's switch matches, so nothing is written.
        /// </summary>
        private void PrepareFileLocation(int intFileType)
        {
            String strError = string.Empty;
            String strPath_And_File = string.Empty;
            Boolean blnResult = false;

            // CodeBase is a URI, so GetDirectoryName leaves a "file:\" prefix on the folder ("file:"
            // then "/" on Linux). It is
            // stripped here in both casings so the Data path can be used as a plain file system
            // path. Repeating the replace on later calls is harmless because the prefix is already
            // gone.
            m_app_path = m_app_path.Replace(@"file:\", "").Replace("file:", "");
            m_app_path = m_app_path.Replace(@"File:\","");

            switch (intFileType)
            {
                case (int)Enumerations.FileTypes.Urls :
                    strPath_And_File = @"\urlHistory.xml";
                    break;
                case (int)Enumerations.FileTypes.Matches :
                    strPath_And_File = @"\matchesHistory.xml";
                    break;
                case (int)Enumerations.FileTypes.Errors :
                    strPath_And_File = @"\errorHistory.xml";
                    break;
            }

            // A missing folder is created first, and a new folder cannot hold an existing file, so
            // that branch goes straight to CreateNewFile.
            if (Util.DoesPathExist((int)Enumerations.PathTypes.Directory, m_app_path, true))
            {
                if (Util.DoesPathExist((int)Enumerations.PathTypes.File,  m_app_path + strPath_And_File, true))
                {
                    blnResult = AppendData(m_app_path + strPath_And_File, intFileType, out strError);                            
                }
                else
                {                    
                    blnResult = CreateNewFile(m_app_path + strPath_And_File, intFileType, out strError);
                }
            }
            else
            {
                // If CreatePath fails, no file is attempted and the message set here is what the
                // log call below records.
                if (Util.CreatePath(m_app_path, true)) blnResult = CreateNewFile(m_app_path + strPath_And_File, intFileType, out strError);
                else strError = "Unable to create file path.";
                blnResult = false;
            }

            // The Save methods run on threads of their own, so a failure to save is kept in the
            // error log beside the history files (CreateNewFile has logged its own already).
            if (strError != "") Util.WriteToFile(m_app_path, strErrorFile, strError, out strError);
        }

        /// <summary>
        /// Adds entries of one type to an existing history file and returns true once at least one
        /// Item has been saved. It first scans the root's children and keeps the ID of the last
        /// Item in document order, not the largest. For IDs 1, 2, 5 it keeps 5, so the next Item
        /// gets 6; with no Item it starts from 0, which gives ID 1.
        /// </summary>
        private Boolean AppendData(String path_and_filename, int intFileType, out String strError)
        {
            Boolean blnResult = false;
            int li_result = 0;
            strError = "";
            switch (intFileType)
            {
                case (int)Enumerations.FileTypes.Urls :
                try
                {
                    // The file is guarded by historyLock, taken in SaveUrl. The list lock keeps
                    // out only code that fills saveCheckList under a lock on the same list object.
                    Monitor.Enter(saveCheckList);
                    XmlDocument doc = new XmlDocument();                                    
                    // With no resolver, Load does not fetch DTDs or other external resources the
                    // file refers to.
                    doc.XmlResolver = null;
                    doc.Load(path_and_filename);
                    // Update sequence number
                    foreach (XmlNode mainNode in doc.ChildNodes)
                    {
                        // Only the document element's direct children are searched, so Items
                        // nested deeper do not affect the numbering.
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
                                            if (attribItem.Name == "ID")
                                            {
                                                // A non-numeric ID makes Int32.Parse throw. The
                                                // catch then puts the message in strError, and
                                                // nothing is written.
                                                li_result = Int32.Parse(attribItem.Value);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    
                    // With an empty list, nothing is written and blnResult stays false. Each
                    // entry leaves the list once it is saved, so after an exception the list
                    // keeps only the entries not yet saved.
                    while (saveCheckList.Count > 0)
	                {
		                li_result ++;
                        // The file is reloaded and saved once per URL, so each entry reaches disk
                        // on its own and each adds another Modified comment before the root. With
                        // three URLs queued after ID 4, the file gets Items 5, 6 and 7 and three
                        // new comments.
                        doc = new XmlDocument();
                        doc.XmlResolver = null;
                        doc.Load(path_and_filename);

                        XmlComment newComment = doc.CreateComment("Modified @ " + DateTime.Now.ToString());
                        XmlElement root = doc.DocumentElement;
                        doc.InsertBefore(newComment, root);
                        XmlElement newNode = doc.CreateElement("Item");
                        // Append returns the new attribute, so its InnerText sets the ID value in
                        // the same statement.
                        newNode.Attributes.Append(doc.CreateAttribute("ID")).InnerText = li_result.ToString();
                        XmlElement newNodeItem = doc.CreateElement("URL");
                        newNodeItem.InnerText = saveCheckList[0];
                        doc.DocumentElement.AppendChild(newNode);
                        newNode.AppendChild(newNodeItem);
                        doc.Save(path_and_filename);
                        saveCheckList.RemoveAt(0);
                        blnResult = true;
                    }
                }
                catch (System.Exception e)
                {
                    strError = e.Message;                                        
                }
                finally
                {
                    // Released in finally so that a parse or I/O exception does not leave the list
                    // locked for other code that locks it.
                    Monitor.Exit(saveCheckList);
                }
                    break;
                
                case (int)Enumerations.FileTypes.Matches :
                try
                {
                    // The file is guarded by historyLock; this lock is on saveViolationsList,
                    // which has to match whatever thread fills it.
                    Monitor.Enter(saveViolationsList);
                    XmlDocument doc = new XmlDocument();                                    
                    doc.XmlResolver = null;
                    doc.Load(path_and_filename);
                    // Update sequence number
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
                                            if (attribItem.Name == "ID")
                                            {
                                                li_result = Int32.Parse(attribItem.Value);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Unlike the other two types, one increment covers the whole batch: every
                    // phrase shares this single ID.
                    li_result ++;

                    doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.Load(path_and_filename);
                    XmlComment newComment = doc.CreateComment("Modified @ " + DateTime.Now.ToString());
                    XmlElement root = doc.DocumentElement;
                    doc.InsertBefore(newComment, root);
                    XmlElement newNode = doc.CreateElement("Item");
                    newNode.Attributes.Append(doc.CreateAttribute("ID")).InnerText = li_result.ToString();
                    XmlElement URL_Location = doc.CreateElement("URL_Location");
                    URL_Location.Attributes.Append(doc.CreateAttribute("URL")).InnerText = violationsURL;
                    XmlElement Phrases_Found = doc.CreateElement("Phrases_Found");
                    XmlElement Phrase = null;
                    // Element names carry the index. An empty list still writes an empty
                    // Phrases_Found element.
                    for (int j = 0; j < saveViolationsList.Count; j++)
	                {
		                Phrase = doc.CreateElement("Phrase_" + j.ToString());
                        Phrase.InnerText = saveViolationsList[j];
                        Phrases_Found.AppendChild(Phrase);
	                }
                    
                    // The nesting is Item, then URL_Location, then Phrases_Found, then the
                    // Phrase_n elements, the same shape CreateNewFile writes for a new file.
                    doc.DocumentElement.AppendChild(newNode);
                    newNode.AppendChild(URL_Location);
                    URL_Location.AppendChild(Phrases_Found);
                    doc.Save(path_and_filename);
                    // Set to true even when saveViolationsList is empty, since the Item with its
                    // URL is still written.
                    blnResult = true;
                }
                catch (System.Exception e)
                {
                    strError = e.Message;                                        
                }
                finally
                {
                    Monitor.Exit(saveViolationsList);
                }
                    break;

                case (int)Enumerations.FileTypes.Errors :
                try
                {
                    // The file is guarded by historyLock; this lock is on saveErrorList, which has
                    // to match whatever thread fills it.
                    Monitor.Enter(saveErrorList);
                    XmlDocument doc = new XmlDocument();                                    
                    doc.XmlResolver = null;
                    doc.Load(path_and_filename);
                    // Update sequence number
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
                                            if (attribItem.Name == "ID")
                                            {
                                                li_result = Int32.Parse(attribItem.Value);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // IDs continue from the last stored Item, one per message. With an empty list,
                    // nothing is written and the result is false. Each message leaves the list once
                    // it is saved.
                    while (saveErrorList.Count > 0)
	                {
		                // Uses the same per-message load and save as the URL case, with the text
		                // placed in an Err element.
		                li_result ++;
                        doc = new XmlDocument();
                        doc.XmlResolver = null;
                        doc.Load(path_and_filename);

                        XmlComment newComment = doc.CreateComment("Modified @ " + DateTime.Now.ToString());
                        XmlElement root = doc.DocumentElement;
                        doc.InsertBefore(newComment, root);
                        XmlElement newNode = doc.CreateElement("Item");
                        newNode.Attributes.Append(doc.CreateAttribute("ID")).InnerText = li_result.ToString();
                        XmlElement newNodeItem = doc.CreateElement("Err");
                        newNodeItem.InnerText = saveErrorList[0];
                        doc.DocumentElement.AppendChild(newNode);
                        newNode.AppendChild(newNodeItem);
                        doc.Save(path_and_filename);
                        saveErrorList.RemoveAt(0);
                        blnResult = true;
                    }
                }
                catch (System.Exception e)
                {
                    strError = e.Message;                                        
                }
                finally
                {
                    Monitor.Exit(saveErrorList);
                }
                    break;
            }
			// False for a type outside the three cases or after any caught exception.
			return blnResult;
        }

        /// <summary>
        /// Writes a new history file with its root element (Url_Hits, Matches or Errors) and a
        /// first Item with ID 1. Returns true when that succeeds, or the result of the follow-up
        /// AppendData when entries remain. An exception message is passed to Util.WriteToFile for
        /// the log, and strError receives whatever that call reports.
        /// </summary>
        private Boolean CreateNewFile(String path_and_filename, int intFileType, out String strError)
        {
            strError = String.Empty;
            Boolean blnResult = false;

            XmlTextWriter textWriter = null;
            switch (intFileType)
            {
                case (int)Enumerations.FileTypes.Urls :
                try
                {
                    // A null encoding makes XmlTextWriter write UTF-8 and leave the encoding
                    // attribute out of the XML declaration.
                    textWriter = new XmlTextWriter(path_and_filename, null);
                    textWriter.Formatting = System.Xml.Formatting.Indented;					
                    textWriter.Indentation = 6;					
                    // With namespace support off, element and attribute names are written as
                    // given, with no namespace processing.
                    textWriter.Namespaces = false;
                    textWriter.WriteStartDocument();
                    textWriter.WriteComment("Created @ " + DateTime.Now.ToString());
                    textWriter.WriteStartElement("Url_Hits");
                    textWriter.WriteStartElement("Item");
                    textWriter.WriteAttributeString("ID", "1");
                    // On an empty list this index throws ArgumentOutOfRangeException; the catch
                    // logs it and the method returns false.
                    textWriter.WriteElementString("URL", saveCheckList[0]);
                    // Because the first URL is removed here, AppendData starts from the rest. It
                    // reads ID 1 back from the file and numbers the remaining URLs 2, 3 and so on.
                    saveCheckList.RemoveAt(0);
                    textWriter.WriteEndElement();
                    textWriter.WriteEndElement();
                    textWriter.Flush();

                    blnResult = true;

                    // A single URL finishes here. Only a longer list needs the append pass, which
                    // also clears the list; the file is closed first so that it can load it.
                    textWriter.Close();
                    if (saveCheckList.Count > 0)
                        blnResult = AppendData(path_and_filename, (int)Enumerations.FileTypes.Urls, out strError);						
                }
                catch (Exception e)
                {
                    Util.WriteToFile(m_app_path, strErrorFile, e.Message, out strError);
                }
                finally
                {
                    if(textWriter != null)
                    {
                        textWriter.Close();
                    }
                }
                    break;

                case (int)Enumerations.FileTypes.Matches :
                try
                {
                    textWriter = new XmlTextWriter(path_and_filename, null);
                    textWriter.Formatting = System.Xml.Formatting.Indented;					
                    textWriter.Indentation = 6;					
                    textWriter.Namespaces = false;
                    textWriter.WriteStartDocument();
                    textWriter.WriteComment("Created @ " + DateTime.Now.ToString());
                    textWriter.WriteStartElement("Matches");
                    textWriter.WriteStartElement("Item");
                    textWriter.WriteAttributeString("ID", "1");
                    textWriter.WriteStartElement("URL_Location");
                    // violationsURL and every phrase go into this first Item, so no append pass
                    // follows and the list is not cleared.
                    textWriter.WriteAttributeString("URL", violationsURL);
                    textWriter.WriteStartElement("Phrases_Found");
                    for (int i = 0; i < saveViolationsList.Count; i++)
	                {
		                textWriter.WriteElementString("Phrase_" + i.ToString(), saveViolationsList[i]);
	                }
                    
                    // These three calls close Phrases_Found, URL_Location and Item. The root
                    // Matches element is left open and is completed when the writer is closed in
                    // finally.
                    textWriter.WriteEndElement();
                    textWriter.WriteEndElement();
                    textWriter.WriteEndElement();
                    textWriter.Flush();
                    
                    blnResult = true;
                }
                catch (Exception e )
                {
                    Util.WriteToFile(m_app_path, strErrorFile, e.Message, out strError);	
                }
                finally
                {
                    if(textWriter != null)
                    {
                        textWriter.Close();
                    }
                }
                    break;

                case (int)Enumerations.FileTypes.Errors :
                try
                {
                    textWriter = new XmlTextWriter(path_and_filename, null);
                    textWriter.Formatting = System.Xml.Formatting.Indented;					
                    textWriter.Indentation = 6;					
                    textWriter.Namespaces = false;
                    textWriter.WriteStartDocument();
                    textWriter.WriteComment("Created @ " + DateTime.Now.ToString());
                    textWriter.WriteStartElement("Errors");
                    textWriter.WriteStartElement("Item");
                    textWriter.WriteAttributeString("ID", "1");
                    // On an empty saveErrorList this index throws; the catch logs the message and
                    // the method returns false.
                    textWriter.WriteElementString("Err", saveErrorList[0]);
                    saveErrorList.RemoveAt(0);

                    textWriter.WriteEndElement();
                    textWriter.WriteEndElement();
                    textWriter.Flush();

                    blnResult = true;

                    // Any remaining messages are numbered from 2 by AppendData, which also clears
                    // the list; the file is closed first so that it can load it.
                    textWriter.Close();
                    if (saveErrorList.Count > 0)
                        blnResult = AppendData(path_and_filename, (int)Enumerations.FileTypes.Errors, out strError);						
                }
                catch (Exception e)
                {
                    Util.WriteToFile(m_app_path, strErrorFile, e.Message, out strError);
                }
                finally
                {
                    if(textWriter != null)
                    {
                        textWriter.Close();
                    }
                }
                    break;
            }
			return blnResult;
        }
    }
}
