/*
 * Keeps small XML list files, each a root element holding Item entries, and lets callers read,
 * append, change and remove their values. GetElementNames turns the file's name into the root
 * element name and the value element name, so the file name alone decides which element names a
 * file is read and written with. AddData, UpdateData and UpdateSettingsData create a missing file
 * through CreateFile, seeded with the given value, while RemoveData reports a missing file as an
 * error and OpenFile returns an empty result. Each edit loads the whole document into an
 * XmlDocument, changes it in memory and saves it back over the same file. Edit failures come back
 * as false with the message in the out string strError.
 */
#region USING

using System;
using System.Xml;
using System.Collections.Generic;

using Utilities;
using System.IO;
using System.Windows.Forms;
using System.ServiceModel;
using System.Xml.Serialization;

using velteNex;
#endregion

namespace velteNex.App_Code
{
    /// <summary>
    /// Holds no state beyond the log file name, so every call works only from the file path it is
    /// given and files are reread on each call.
    /// </summary>
    class clsData
    {
        #region FIELDS

        /// <summary>
        /// Log file name written into the data file's own folder when CreateFile fails; CreateFile
        /// is the only method here that writes to it.
        /// </summary>
        private string strErrorFile = "Error_Log.txt";

        #endregion

        #region LOCAL-FUNCTIONS

        /// <summary>
        /// Reads a list file into ID-to-value pairs: each Item's ID attribute is the key and the
        /// text of each of its child nodes is the value, so &lt;Item
        /// ID="2"&gt;&lt;URL&gt;a.com&lt;/URL&gt;&lt;/Item&gt; gives "2" mapped to "a.com".
        /// Dictionary.Add throws ArgumentException on a repeated key, so two Items with the same
        /// ID, or one Item with two child nodes, makes this call throw to the caller because
        /// nothing here catches.
        /// </summary>
        public Dictionary<string, string> OpenFile(string strFileName)
        {
            Dictionary<string, string> myRet = new Dictionary<string, string>();
            string sItemCounter = string.Empty;
            XmlDocument xDoc = new XmlDocument();
            // With XmlResolver set to null the loader does not fetch external DTDs or entities
            // named in the file.
            xDoc.XmlResolver = null;

            if (Util.DoesPathExist((int)Enumerations.PathTypes.File, strFileName, true))
            {
                xDoc.Load(strFileName);

                // ChildNodes of the document holds the XML declaration, comments and the root; the
                // NodeType test keeps only the root element, so the timestamp comments added by
                // the edit methods are passed over.
                foreach (XmlNode mainNode in xDoc.ChildNodes)
                {
                    if (mainNode.NodeType == XmlNodeType.Element)  //'avoid comments
                    {
                        //Nodes are SiteAddresses OR SearchPhrases OR Extensions OR Exclusions
                        foreach (XmlNode itemNode in mainNode)
                        {
                            // Only children named Item are read; any other element under the root
                            // is ignored.
                            if (itemNode.Name == "Item")  //'SiteAddresses NODE
                            {
                                if (itemNode.Attributes != null)
                                {
                                    //Loop thru the Item attributes.
                                    foreach (XmlAttribute attribItem in itemNode.Attributes)
                                    {
                                        // Attributes other than ID are ignored, and an Item with
                                        // no ID attribute adds nothing.
                                        if (attribItem.Name == "ID")
                                        {
                                            sItemCounter = attribItem.Value;

                                            foreach (XmlNode childItemNode in itemNode)
                                            {
                                                // InnerText flattens the child, so any markup nested
                                                // in the value element is dropped and only its
                                                // combined text is kept.
                                                myRet.Add(sItemCounter, childItemNode.InnerText);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return myRet;
        }

        /// <summary>
        /// The bool is never read; it only selects this overload. Flattens a three-level layout
        /// into display rows: each attribute on an Item's child becomes a "Site &lt;ID&gt;" row,
        /// and each element two levels below that child becomes a phrase row. For &lt;Item
        /// ID="3"&gt;&lt;E
        /// Name="Local"&gt;&lt;P&gt;&lt;Q&gt;shoes&lt;/Q&gt;&lt;Q&gt;bags&lt;/Q&gt;&lt;/P&gt;&lt;/E&gt;&lt;/Item&gt;
        /// the rows are "Site 3" to "Local", "  Phrase 1" to "     shoes" and "  Phrase 2" to "
        /// bags". A missing file gives an empty dictionary.
        /// </summary>
        public Dictionary<string, string> OpenFile(string strFileName, bool overLoad) // Other OverLoad
        {
            Dictionary<string, string> myRet = new Dictionary<string, string>();
            string sItemCounter = string.Empty;
            XmlDocument xDoc = new XmlDocument();
            xDoc.XmlResolver = null;
            string sRet = string.Empty;
            // phraseCount is not reset per site, so phrase keys are numbered across the whole file
            // and stay distinct even when two sites list the same phrase; the leading spaces in
            // key and value indent phrase rows beneath their site row.
            int phraseCount = 1;

            if (Util.DoesPathExist((int)Enumerations.PathTypes.File, strFileName, true))
            {
                xDoc.Load(strFileName);

                foreach (XmlNode mainNode in xDoc.ChildNodes)
                {
                    if (mainNode.NodeType == XmlNodeType.Element)  //'avoid comments
                    {
                        foreach (XmlNode itemNode in mainNode)
                        {
                            if (itemNode.Name == "Item")  //'Known_Sites NODE
                            {
                                if (itemNode.Attributes != null)
                                {
                                    //Loop thru the Item attributes.
                                    foreach (XmlAttribute attribItem in itemNode.Attributes)
                                    {
                                        if (attribItem.Name == "ID")
                                        {
                                            sItemCounter = "Site " + attribItem.Value;

                                            foreach (XmlNode childItemNode in itemNode)
                                            {
                                                // Every attribute of the child adds its own "Site
                                                // <ID>" entry, so a child with two attributes would
                                                // repeat the key and Add would throw.
                                                foreach (XmlAttribute innerAttrib in childItemNode.Attributes)
                                                {
                                                    sRet = innerAttrib.Value;

                                                    myRet.Add(sItemCounter, sRet);

                                                    foreach (XmlNode siteNode in childItemNode)
                                                    {
                                                        foreach (XmlNode phraseNode in siteNode)
                                                        {
                                                            myRet.Add("  Phrase " + phraseCount.ToString(), "     " + phraseNode.InnerText);
                                                            phraseCount++;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return myRet;
        }

        /// <summary>
        /// Writes a new list file containing one Item with ID "0", holding strValue in the value
        /// element named for that file, under that file's root element. Returns true once written;
        /// an exception while writing is logged to strErrorFile in the same folder and gives false.
        /// Creating the folder and opening the writer happen before the try block, so a failure in
        /// those steps reaches the caller instead of the log.
        /// </summary>
        private bool CreateFile(string strFileName, string strValue)
        {
            //Nodes must be written using nested XMLTextWriter External Tags //: <SiteAddresses></SiteAddresses>

            string sPath = string.Empty;
            string sFile = string.Empty;
            string sElement = string.Empty;
            string sNodeVal = string.Empty;
            bool ret = false;

            // Only sPath, sElement and sNodeVal matter here: the folder to create and log into,
            // and the two element names to write.
            GetElementNames(strFileName, out sPath, out sFile, out sElement, out sNodeVal);

            XmlTextWriter textWriter = null;
            // The Data folder may not exist yet, as before the first list entry is saved.
            Util.CreatePath(sPath, true);
            // A null encoding makes XmlTextWriter write UTF-8 and leave the encoding attribute out
            // of the declaration; an existing file at this path is overwritten.
            textWriter = new XmlTextWriter(strFileName, null);

            try
            {
                textWriter.Formatting = Formatting.Indented;
                textWriter.Indentation = 6;
                textWriter.Namespaces = false;
                textWriter.WriteStartDocument();
                textWriter.WriteComment("Created @ " + DateTime.Now.ToString());
                textWriter.WriteStartElement(sElement);
                textWriter.WriteStartElement("Item");
                // The first entry always gets ID 0; AddData counts up from the last ID it finds,
                // so the entry added after this one gets 1.
                textWriter.WriteAttributeString("ID", "0");
                textWriter.WriteElementString(sNodeVal, strValue);
                // The two WriteEndElement calls close Item and then the root, matching the two
                // WriteStartElement calls in reverse order so the file ends well-formed.
                textWriter.WriteEndElement();
                textWriter.WriteEndElement();
                textWriter.Flush();
                ret = true;
            }
            catch (Exception ex)
            {
                string sMsg = string.Empty;
                Util.WriteToFile(sPath, strErrorFile, ex.Message, out sMsg);
                ret = false;
            }
            finally
            {
                // Close runs on success and on failure so the file handle is released and later
                // calls can load the file.
                if (textWriter != null)
                {
                    textWriter.Close();
                }
            }

            return ret;
        }


        /// <summary>
        /// Appends one numbered entry. A missing file is created by CreateFile with the value as ID
        /// 0, and its result is returned with strError left empty. Otherwise the new ID is the last
        /// ID in the file plus one, a new Item holding the value element is appended to the root,
        /// and the file is saved. A failure loading the file, parsing an ID or saving returns false
        /// with the exception message in strError.
        /// </summary>
        public bool AddData(string strFileName, string strValue, out string strError)
        {
            //Nodes must be written using nested XMLTextWriter External Tags //: <SiteAddresses></SiteAddresses>

            bool ret = false;
            int itemCounter = 0;
            strError = "";

            string sPath = string.Empty;
            string sFile = string.Empty;
            string sElement = string.Empty;
            string sNodeVal = string.Empty;

            if (Util.DoesPathExist((int)Enumerations.PathTypes.File, strFileName, true))
            {
                GetElementNames(strFileName, out sPath, out sFile, out sElement, out sNodeVal);
            }
            else
            {
                return CreateFile(strFileName, strValue);
            }

            try
            {
                XmlDocument xdoc = new XmlDocument();
                xdoc.XmlResolver = null;
                xdoc.Load(strFileName);

                //Get the last value of ID
                foreach (XmlNode mainNode in xdoc.ChildNodes)
                {
                    if (mainNode.NodeType == XmlNodeType.Element)  //'avoid comments //'Elements are SearchPhrases OR SiteAddresses
                    {
                        foreach (XmlNode itemNode in mainNode)
                        {
                            if (itemNode.Name == "Item")  //'SearchPhrases/SiteAddresses NODE
                            {
                                if (itemNode.Attributes != null)
                                {
                                    //Loop thru the Item attributes.
                                    foreach (XmlAttribute attribItem in itemNode.Attributes)
                                    {
                                        if (attribItem.Name == "ID")
                                        {
                                            itemCounter = Int32.Parse(attribItem.Value);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                itemCounter++;

                // A second XmlDocument is loaded for the edit; the first served only to read the
                // IDs and is never saved.
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(strFileName);
                // Each call inserts one more timestamp comment ahead of the root, so these
                // comments accumulate at the top of the file with every append.
                XmlComment newComment = xmlDoc.CreateComment("Modified @ " + DateTime.Now.ToString());
                XmlElement root = xmlDoc.DocumentElement;
                xmlDoc.InsertBefore(newComment, root);

                //Define an XML Node: <Item ID="0">
                XmlElement newNode = xmlDoc.CreateElement("Item");
                // Append returns the attribute it added, so setting its InnerText gives the ID its
                // value in the same statement.
                newNode.Attributes.Append(xmlDoc.CreateAttribute("ID")).InnerText = itemCounter.ToString();

                //Define an XML Element: <URL></URL> OR <Phrase></Phrase>
                XmlElement newNodeItem = xmlDoc.CreateElement(sNodeVal);
                newNodeItem.InnerText = strValue;

                //Append the Node.
                xmlDoc.DocumentElement.AppendChild(newNode);
                //Append the Element.
                newNode.AppendChild(newNodeItem);

                xmlDoc.Save(strFileName);

                ret = true;
            }
            catch (Exception ex)
            {
                strError = ex.Message;
            }

            return ret;

        }

        /// <summary>
        /// The overLoader string is never read; it only selects this overload. Instead of a
        /// numbered Item, it appends &lt;Item&gt;strValue&lt;/Item&gt; under every element named by
        /// the file's value element name. For SETTINGS.XML that name is CrawlerForm-ddlWeb, the
        /// same element RemoveData's "-1" path and UpdateSettingsData work on. When no such element
        /// exists nothing is added, yet the file is still saved with a new timestamp comment and
        /// true is returned.
        /// </summary>
        public bool AddData(string strFileName, string overLoader, string strValue, out string strError)
        {
            //Nodes must be written using nested XMLTextWriter External Tags //: <SiteAddresses></SiteAddresses>

            bool ret = false;
            strError = "";

            string sPath = string.Empty;
            string sFile = string.Empty;
            string sElement = string.Empty;
            string sNodeVal = string.Empty;

            if (Util.DoesPathExist((int)Enumerations.PathTypes.File, strFileName, true))
            {
                GetElementNames(strFileName, out sPath, out sFile, out sElement, out sNodeVal);
            }
            else
            {
                return CreateFile(strFileName, strValue);
            }

            try
            {
                XmlDocument xdoc = new XmlDocument();
                xdoc.XmlResolver = null;
                xdoc.Load(strFileName);
                XmlComment newComment = xdoc.CreateComment("Modified @ " + System.DateTime.Now.ToString());
                XmlElement root = xdoc.DocumentElement;
                xdoc.InsertBefore(newComment, root);

                // The "//" XPath prefix selects matching elements at any depth, so each match,
                // wherever it sits, gets its own copy of the new Item.
                XmlNodeList nodeList = xdoc.SelectNodes("//" + sNodeVal);

                XmlNode childNode;
                foreach (XmlNode parentNode in nodeList)
                {
                    childNode = xdoc.CreateElement("Item");
                    childNode.InnerText = strValue; // Site Name eg. Local, Google

                    parentNode.AppendChild(childNode);
                }

                xdoc.Save(strFileName);

                ret = true;
            }
            catch (Exception ex)
            {
                strError = ex.Message;
            }

            return ret;

        }

        /// <summary>
        /// Replaces a value in place: in each element named by the file's value element name, the
        /// first direct child whose text equals originalItem gets strValue. A missing file is
        /// created by CreateFile holding strValue. When nothing matches, the file is still saved
        /// and true is returned.
        /// </summary>
        public bool UpdateSettingsData(string strFileName, string originalItem, string strValue, out string strError)
        {

            //Nodes must be written using nested XMLTextWriter External Tags //: <SiteAddresses></SiteAddresses>
            bool ret = false;
            strError = "";

            string sPath = string.Empty;
            string sFile = string.Empty;
            string sElement = string.Empty;
            string sNodeVal = string.Empty;

            if (Util.DoesPathExist((int)Enumerations.PathTypes.File, strFileName, true))
            {
                GetElementNames(strFileName, out sPath, out sFile, out sElement, out sNodeVal);
            }
            else
            {
                return CreateFile(strFileName, strValue);
            }

            try
            {
                XmlDocument xdoc = new XmlDocument();
                xdoc.XmlResolver = null;
                xdoc.Load(strFileName);
                XmlComment newComment = xdoc.CreateComment("Modified @ " + System.DateTime.Now.ToString());
                XmlElement root = xdoc.DocumentElement;
                xdoc.InsertBefore(newComment, root);

                XmlNodeList nodeList = xdoc.SelectNodes("//" + sNodeVal);
                foreach (XmlNode parentNode in nodeList)
                {
                    foreach (XmlNode childNode in parentNode)
                    {
                        if (childNode.InnerText == originalItem)
                        {
                            childNode.InnerText = strValue;
                            // The break leaves only the inner loop, so the outer loop continues
                            // and at most one value changes in each matching element.
                            break;
                        }
                    }
                }

                xdoc.Save(strFileName);

                ret = true;
            }
            catch (Exception ex)
            {
                strError = ex.Message;
            }

            return ret;
        }


        /// <summary>
        /// Splits a full path at its last backslash and maps the file name, compared in upper case,
        /// to the root element name and value element name. For "C:\Data\Search_Phrases.xml" the
        /// results are path "C:\Data", fileName "Search_Phrases.xml", startElement "SearchPhrases"
        /// and nodeVal "Phrase". The path needs a backslash: with none, nLastPos is -1, fileName
        /// becomes the whole string and Substring(0, -1) throws ArgumentOutOfRangeException, which
        /// the callers do not catch at this point.
        /// </summary>
        private void GetElementNames(string strFullFileName, out string path, out string fileName, out string startElement, out string nodeVal)
        {
            int nLastPos = 0;

            //Retrieve the File Element parameters.
            nLastPos = strFullFileName.LastIndexOf(@"\");
            fileName = strFullFileName.Substring(nLastPos + 1);

            // path stops before the backslash, so it holds no trailing separator.
            path = strFullFileName.Substring(0, nLastPos);

            switch (fileName.ToUpper())
            {
                case "CRAWL_URL.XML":
                    startElement = "SiteAddresses";
                    nodeVal = "URL";
                    break;
                case "SEARCH_PHRASES.XML":
                    startElement = "SearchPhrases";
                    nodeVal = "Phrase";
                    break;
                case "EXTENSIONS.XML":
                    startElement = "Extensions";
                    nodeVal = "EXT";
                    break;
                case "EXCLUSIONS.XML":
                    startElement = "Exclude";
                    nodeVal = "Site";
                    break;
                case "PERFORMANCE.XML":
                    startElement = "Level";
                    nodeVal = "Speed";
                    break;
                // MARKED_SITES.XML and MATCHES.XML share one layout, so both map to Location and
                // Info.
                case "MARKED_SITES.XML":
                    startElement = "Location";
                    nodeVal = "Info";
                    break;
                case "MATCHES.XML":
                    startElement = "Location";
                    nodeVal = "Info";
                    break;

                case "ERRORS.XML":
                    startElement = "ErrorType";
                    nodeVal = "Descr";
                    break;

                case "SETTINGS.XML":
                    startElement = "Settings";
                    nodeVal = "CrawlerForm-ddlWeb";
                    break;

                // Every name not listed above lands here, so a misspelled file name is read and
                // written with Misc and Info.
                default: // KNOWN_SITES.XML
                    startElement = "Misc";
                    nodeVal = "Info";
                    break;

            }
        }

        /// <summary>
        /// Sets the value of the Item whose ID equals itemID: its first child named by the value
        /// element name gets strValue. IDs compare as strings, so "03" does not match an Item with
        /// ID "3". A missing file is created by CreateFile holding strValue. The file is saved and
        /// true returned whether or not the ID was found; false comes only from an exception while
        /// loading or saving.
        /// </summary>
        public bool UpdateData(string strFileName, string itemID, string strValue, out string strError)
        {
            //Nodes must be written using nested XMLTextWriter External Tags //: <SiteAddresses></SiteAddresses>
            bool ret = false;
            strError = "";

            string sPath = string.Empty;
            string sFile = string.Empty;
            string sElement = string.Empty;
            string sNodeVal = string.Empty;
            bool bItemFound = false;

            if (Util.DoesPathExist((int)Enumerations.PathTypes.File, strFileName, true))
            {
                GetElementNames(strFileName, out sPath, out sFile, out sElement, out sNodeVal);
            }
            else
            {
                return CreateFile(strFileName, strValue);
            }

            try
            {
                XmlDocument xdoc = new XmlDocument();
                xdoc.XmlResolver = null;
                xdoc.Load(strFileName);

                foreach (XmlNode mainNode in xdoc.ChildNodes)
                {
                    if (mainNode.NodeType == XmlNodeType.Element)  //'avoid comments
                    {
                        //Nodes are SiteAddresses OR SearchPhrases OR Extensions OR Exclusions
                        foreach (XmlNode itemNode in mainNode)
                        {
                            if (itemNode.Name == "Item")  //'SiteAddresses NODE
                            {
                                if (itemNode.Attributes != null)
                                {
                                    //Loop thru the Item attributes.
                                    foreach (XmlAttribute attribItem in itemNode.Attributes)
                                    {
                                        if (attribItem.Name == "ID" && attribItem.Value == itemID) //Locate the Item
                                        {
                                            foreach (XmlNode childItemNode in itemNode)
                                            {
                                                if (childItemNode.Name == sNodeVal)  //'Locate the URL OR Phrase NODE
                                                {
                                                    childItemNode.InnerText = strValue;
                                                    bItemFound = true;
                                                    break;
                                                }
                                            }
                                        }
                                        // bItemFound is tested at each loop level so that once a
                                        // value is set every enclosing loop exits, and a later
                                        // Item with the same ID stays unchanged.
                                        if (bItemFound)
                                            break;
                                    }
                                }
                            }
                            if (bItemFound)
                                break;
                        }
                    }
                    if (bItemFound)
                        break;
                }

                bItemFound = false;
                xdoc.Save(strFileName);

                ret = true;
            }
            catch (Exception ex)
            {
                strError = ex.Message;
            }

            return ret;
        }


        /// <summary>
        /// This removes the Item whose ID and value both match. For settings, the value alone
        /// selects the node to remove. A missing file has nothing to remove and gives false.
        /// </summary>
        public bool RemoveData(string strFileName, string itemID, string strValue, out string strError)
        {
            //Nodes must be written using nested XMLTextWriter External Tags //: <SiteAddresses></SiteAddresses>

            bool ret = false;
            strError = "";

            string sPath = string.Empty;
            string sFile = string.Empty;
            string sElement = string.Empty;
            string sNodeVal = string.Empty;
            bool bItemFound = false;

            if (Util.DoesPathExist((int)Enumerations.PathTypes.File, strFileName, true))
            {
                GetElementNames(strFileName, out sPath, out sFile, out sElement, out sNodeVal);
            }
            else
            {
                strError = strFileName + " does not exist.";
                return false;
            }


            // For SETTINGS.XML Setting removal - the Value is used to locate the Setting node
            if (itemID == "-1")
            {
                // itemID "-1" marks a settings removal: only direct children of the root named
                // CrawlerForm-ddlWeb are searched, and only the first of their children whose text
                // equals strValue is removed.
                try
                {
                    XmlDocument xdoc = new XmlDocument();
                    xdoc.XmlResolver = null;
                    xdoc.Load(strFileName);

                    foreach (XmlNode mainNode in xdoc.ChildNodes)
                    {
                        if (mainNode.NodeType == XmlNodeType.Element)  //'avoid comments
                        {
                            foreach (XmlNode settingNode in mainNode)
                            {
                                if (settingNode.Name == "CrawlerForm-ddlWeb")  //'Setting NODE
                                {
                                    
                                    foreach (XmlNode childSettingNode in settingNode)
                                    {
                                        if (childSettingNode.InnerText == strValue)  //'Value is used to locate the Setting Node-id.
                                        {
                                            // The loop stops right after, so removing the node
                                            // from the one being walked is safe.
                                            settingNode.RemoveChild(childSettingNode);
                                            bItemFound = true;
                                        }
                                        if (bItemFound)
                                            break;
                                    }
                                }
                                if (bItemFound)
                                    break;
                            }
                        }
                        if (bItemFound)
                            break;
                    }

                    bItemFound = false;
                    // The save runs whether or not a setting matched, so true means the file was
                    // rewritten, not that a value was removed.
                    xdoc.Save(strFileName);

                    ret = true;
                }
                catch (Exception ex)
                {
                    strError = ex.Message;
                }
            }
            else
            {
                // This branch needs ID and value both to match: an Item with the right ID but a
                // different value is kept and the scan moves on to later Items. With two Items of
                // ID 4 holding a.com and b.com, removing ID 4 with b.com passes the first and
                // removes the second.
                try
                {
                    XmlDocument xdoc = new XmlDocument();
                    xdoc.XmlResolver = null;
                    xdoc.Load(strFileName);

                    foreach (XmlNode mainNode in xdoc.ChildNodes)
                    {
                        if (mainNode.NodeType == XmlNodeType.Element)  //'avoid comments
                        {
                            //Nodes are SiteAddresses OR SearchPhrases OR Extensions OR Exclusions
                            foreach (XmlNode itemNode in mainNode)
                            {
                                if (itemNode.Name == "Item")  //'SiteAddresses NODE
                                {
                                    if (itemNode.Attributes != null)
                                    {
                                        //Loop thru the Item attributes.
                                        foreach (XmlAttribute attribItem in itemNode.Attributes)
                                        {
                                            if (attribItem.Name == "ID" && attribItem.Value == itemID) //Locate the Item
                                            {
                                                foreach (XmlNode childItemNode in itemNode)
                                                {
                                                    if (childItemNode.Name == sNodeVal)  //'Locate the URL OR Phrase NODE
                                                    {
                                                        if (childItemNode.InnerText == strValue)
                                                        {
                                                            // The whole Item leaves the file; the loops stop
                                                            // right after. The other IDs are kept as they are.
                                                            mainNode.RemoveChild(itemNode);
                                                            bItemFound = true;
                                                        }
                                                        if (bItemFound)
                                                            break;
                                                    }
                                                }
                                            }
                                            if (bItemFound)
                                                break;
                                        }
                                    }
                                }
                                if (bItemFound)
                                    break;
                            }
                        }
                        if (bItemFound)
                            break;
                    }

                    bItemFound = false;
                    // The file is saved and true returned even when no Item matched, so callers
                    // cannot tell from the result whether anything was removed.
                    xdoc.Save(strFileName);

                    ret = true;
                }
                catch (Exception ex)
                {
                    strError = ex.Message;
                }
            }
            return ret;
        }


        /// <summary>
        /// Deletes the file when it exists and returns true; an absent file returns false, and any
        /// exception from the check or the deletion is discarded and also returns false.
        /// </summary>
        public bool DeleteFile(string strFileName)
        {
            bool ret = false;

            try
            {
                if (Util.DoesPathExist((int)Enumerations.PathTypes.File, strFileName, false))
                {
                    File.Delete(strFileName);
                    ret = true;
                }
            }
            catch { }
            return ret;
        }

        #endregion
    }
}
