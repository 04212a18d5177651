/*
 * Shows a workspace's summary in a read-only panel: its name, its application, favorite and test
 * result counts, and its size and size on disk. SetValue keeps the values in fields and passes the
 * same arguments to refreshValues, which fills the text boxes. The display therefore reflects only
 * the most recent call.
 */
#region Using Directives

using System.Windows.Forms;

#endregion  // Using Directives

namespace Agilent.BELDEREX.GuiModels
{
    public partial class PropertyWorkspaceItemsUI : UserControl
    {
        #region Constructor
        public PropertyWorkspaceItemsUI()
        {
            InitializeComponent();
        }
        #endregion  // Constructor

        #region Public method
        public void SetValue(string wsName, int appCount, int favoriteCount, int testResultCount, long fileSize, long diskSize)
        {
            this.wrokspaceName = wsName;
            this.applicationCount = appCount;
            this.myFavoriteCount = favoriteCount;
            this.testResultCount = testResultCount;
            this.wsSize = fileSize;
            this.wsDiskSize = diskSize;

            refreshValues(wsName,appCount,favoriteCount,testResultCount,fileSize,diskSize);
        }
        #endregion // Public method


        #region Controller utility functions

        private void refreshValues(string wsName, int appCount, int favoriteCount, int testResultCount, long fileSize, long diskSize)
        {
            this.workspaceNameTextBox.Text = wsName;
            // The application count goes into the box named for test definitions, which sits
            // beside the "Application Count :" label.
            this.testDefinitionCountTextBox.Text = appCount.ToString();
            this.myFavoriteCountTextBox.Text = favoriteCount.ToString();
            this.testResultCountTextBox.Text = testResultCount.ToString();
            // Both sizes here are formatted from the arguments, so 2,097,152 bytes becomes "2 MB
            // (2,097,152  Bytes)", with grouping separators from the current culture.
            this.fileSizeTextBox.Text = string.Format("{0} ({1}  Bytes)", getFormatSizeString((float)fileSize), string.Format("{0:#,0}", fileSize));
            this.diskSizeTextBox.Text = string.Format("{0} ({1}  Bytes)", getFormatSizeString((float)diskSize), string.Format("{0:#,0}", diskSize));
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
            // With p of 1024, 1023 stays "1,023 B" and 1024 becomes "1 KB". A p of 1 or less would
            // never end the loop, and past terabytes the unit becomes "-".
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
