namespace Agilent.BELDEREX.GuiModels
{
    partial class TextFieldBase
    {
        private System.ComponentModel.Container components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TextFieldBase
            // 
            this.Name = "TextFieldBase";
            this.Size = new System.Drawing.Size(120, 20);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
