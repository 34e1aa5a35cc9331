using System;
using System.Windows.Forms;
using System.IO;


namespace velteNex.App_Code
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class clsSave : Attribute
    {
        SaveFileDialog saveFileDialog1;

        public clsSave()
        {
            saveFileDialog1 = new SaveFileDialog();
        }

        ListView _dataList;
        /// <summary>
        /// Gets or sets the Collection of URLs to Save
        /// </summary>
        public ListView dataList
        {
            get { return _dataList; }
            set { _dataList = value; }
        }

        TreeView _dataTList;
        /// <summary>
        /// Gets or sets the Tree structure of URL's
        /// </summary>
        public TreeView dataTList
        {
            get { return _dataTList; }
            set { _dataTList = value; }
        }

        /// <summary>
        /// Allows saving of the data in a ListView object
        /// </summary>
        public void ListViewSaveAs()
        {
            try
            {
                string UserpickedPathToSaveTo = string.Empty;

                // If dataList is null, the exception reaches the outer empty catch and the method
                // returns with no message.
                if (dataList.Items.Count > 0)
                {
                    StreamWriter sw = null;
                    try
                    {

                        saveDialog saveDialog1 = new saveDialog();

                        if (saveDialog1.SaveAs(out UserpickedPathToSaveTo) == DialogResult.OK)
                        {
                            // If the file already exists, delete it.
                            if (File.Exists(UserpickedPathToSaveTo))
                            {
                                // Deleting first matters because OpenOrCreate does not truncate;
                                // without it, a longer old file would keep its trailing bytes
                                // after the new text.
                                File.Delete(UserpickedPathToSaveTo);
                            }

                            // Create or Open a file to hold the data structure file
                            FileStream fileStream = new FileStream(UserpickedPathToSaveTo, FileMode.OpenOrCreate, FileAccess.Write);

                            // Create a stream writer object from the file created above
                            sw = new StreamWriter(fileStream);

                            // Ensure we start writing to the data file from the beginning
                            sw.Flush();
                            // After the delete the file is new and empty, so this seek keeps the
                            // position at 0.
                            sw.BaseStream.Seek(0, SeekOrigin.Begin);

                            // Write each item from the ListView object to the data file
                            ListViewItem listViewItem;
                            // Each row is written one column per line, followed by a line holding
                            // a single space. Example: 2 rows of 3 columns give 8 lines.
                            for (int currentRow = 0; currentRow < dataList.Items.Count; currentRow++)
                            {
                                listViewItem = dataList.Items[currentRow];

                                for (int col = 0; col < dataList.Columns.Count; col++)
                                {
                                    // Throws if a row has fewer subitems than the list has
                                    // columns; the inner catch then shows the message and the file
                                    // is left partly written, and closed by the finally below.
                                    sw.WriteLine(listViewItem.SubItems[col].Text);
                                }
                                sw.WriteLine(" ");
                            }

                            // Clear and close the data file
                            sw.Flush();
                            // Closing the writer also closes fileStream; after an exception the
                            // finally below closes it.
                            sw.Close();

                        }
                    }
                    catch (Exception Exc)
                    {
                        MessageBox.Show(Exc.Message);
                    }
                    finally
                    {
                        if (sw != null)
                        {
                            sw.Close();
                        }
                    }

                }
                else
                {
                    MessageBox.Show("There are no items to save", "List is empty");
                    return;
                }
            }
            catch { }
            finally { }
        }

        public void TreeViewSaveAs()
        {
            try
            {
                string UserpickedPathToSaveTo = string.Empty;

                // Same rules as ListViewSaveAs: a null dataTList is silently swallowed, and an
                // empty tree shows a message and writes no file.
                if (dataTList.Nodes.Count > 0)
                {
                    try
                    {

                        saveDialog saveDialog1 = new saveDialog();

                        if (saveDialog1.SaveAs(out UserpickedPathToSaveTo) == DialogResult.OK)
                        {
                            // If the file already exists, delete it.
                            if (File.Exists(UserpickedPathToSaveTo))
                            {
                                File.Delete(UserpickedPathToSaveTo);
                            }

                            // Create or Open a file to hold the data structure file
                            FileStream fileStream = new FileStream(UserpickedPathToSaveTo, FileMode.OpenOrCreate, FileAccess.Write);

                            // Create a stream writer object from the file created above
                            StreamWriter sw = new StreamWriter(fileStream);

                            // Ensure we start writing to the data file from the beginning
                            sw.Flush();
                            sw.BaseStream.Seek(0, SeekOrigin.Begin);

                            TreeNode BaseNode;
                            TreeNode MasterNode;
                            TreeNode RootNode;
                            TreeNode MainNode;

                            for (int root_node = 0; root_node < dataTList.Nodes.Count; root_node++)
                            {
                                BaseNode = dataTList.Nodes[root_node];

                                // TreeNode.ToString() returns "TreeNode: " plus the node text, so
                                // Substring(10) leaves just the text.
                                sw.WriteLine(dataTList.Nodes[root_node].ToString().Substring(10));

                                // Exactly five levels are written. Nodes nested below the fifth
                                // level are left out of the file.
                                for (int master_node = 0; master_node < BaseNode.Nodes.Count; master_node++)
                                {
                                    MasterNode = BaseNode.Nodes[master_node];

                                    // Each deeper level adds indent before "|__", so a path is
                                    // written as "a", "|__b", "   |__c", and so on.
                                    sw.WriteLine("|__" + BaseNode.Nodes[master_node].ToString().Substring(10));

                                    for (int root = 0; root < MasterNode.Nodes.Count; root++)
                                    {
                                        RootNode = MasterNode.Nodes[root];

                                        sw.WriteLine("   |__" + MasterNode.Nodes[root].ToString().Substring(10));

                                        for (int main = 0; main < RootNode.Nodes.Count; main++)
                                        {
                                            MainNode = RootNode.Nodes[main];

                                            sw.WriteLine("     |__" + RootNode.Nodes[main].ToString().Substring(10));

                                            for (int leaf = 0; leaf < MainNode.Nodes.Count; leaf++)
                                            {
                                                sw.WriteLine("       |__" + MainNode.Nodes[leaf].ToString().Substring(10));
                                            }
                                        }
                                    }
                                }
                                // A line holding a single space separates each top-level node's
                                // block.
                                sw.WriteLine(" ");
                            }

                            // Clear and close the data file
                            sw.Flush();
                            sw.Close();

                        }
                    }
                    catch (Exception Exc)
                    {
                        MessageBox.Show(Exc.Message);
                    }

                }
                else
                {
                    MessageBox.Show("There are no items to save", "List is empty");
                    return;
                }
            }
            catch { }
            finally { }
        }
    }
}
