/*
 * Shows one file's properties in a read-only panel: a count, name, type, size, size on disk,
 * modification time and attribute. Callers pass all values through SetValue, which stores them in
 * fields and then has refreshValues write them to the text boxes. Each size appears twice: as a
 * scaled figure built by the getFormatSizeString chain, and as the exact byte count with digit
 * grouping.
 */
#region Using Directives

using System;
using System.Windows.Forms;

#endregion  // Using Directives

namespace Agilent.BELDEREX.GuiModels
{
    public partial class PropertyItemsUI : UserControl
    {
        #region Constructor
        public PropertyItemsUI()
        {
            InitializeComponent();
        }
        #endregion  // Constructor

        #region Public method
        public void SetValue(int testCount, string filename, string filetype,long filesize, long disksize, DateTime datetime, string attribute)
        {
            this.testCount = testCount;
            this.fileName = filename;
            this.fileType = filetype;
            this.fileSize = filesize;
            this.diskFileSize = disksize;
            this.updatedDate = datetime;
            this.fileAttribute = attribute;

            // Keep this after the assignments above, because refreshValues formats the file size
            // from the fileSize field rather than from its filesize argument.
            refreshValues(testCount, filename, filetype, filesize, disksize, datetime, attribute);
        }
        #endregion // Public method


        #region Controller utility functions

        private void refreshValues(int testCount, string filename, string filetype, long filesize, long diskSize, DateTime updatedDate, string fileAttribute)
        {
            this.fileNameTextBox.Text = filename;
            this.fileCountTextBox.Text = testCount.ToString();
            this.fileTypeTextBox.Text = filetype;
            // For 1536 bytes this reads "1.5 KB (1,536 Bytes)". The float only feeds the scaled
            // figure, so the exact count comes from the long.
            this.fileSizeTextBox.Text = string.Format("{0} ({1} Bytes)", getFormatSizeString((float)this.fileSize), string.Format("{0:#,0}", fileSize));
            this.diskSizeTextBox.Text = string.Format("{0} ({1} Bytes)", getFormatSizeString((float)diskSize), string.Format("{0:#,0}", diskSize));
            this.updatedDateTextBox.Text = updatedDate.ToString();
            this.fileAttributeTextBox.Text = fileAttribute;
        }

        private string getFormatSizeString(float size)
        {
            return this.getFormatSizeString(size, 1024);
        }

        private string getFormatSizeString(float size, int p)
        {
            return this.getFormatSizeString(size, p, "#,##0.##");
        }

        private string getFormatSizeString(float size, int p, string specifier)
        {
            string[] sizes = { "", "K", "M", "G", "T" };
            int index = 0;
            // Divides by p while the value is at least p, counting the steps, so p must exceed 1
            // or the loop never ends. With p of 1024, 500 stays "500 B", and a value needing more
            // than four steps gets the unit "-B".
            while (size >= p)
            {
                size /= p;
                index++;
            }

            return string.Format("{0} {1}B", size.ToString(specifier), index < sizes.Length ? sizes[index] : "-");
        }

        #endregion  // Controller utility functions
    }
}
