namespace Agilent.BELDEREX.GuiModels
{
    partial class PropertyItemsUI
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelFileAttribute = new System.Windows.Forms.Label();
            this.labelUpdatedDate = new System.Windows.Forms.Label();
            this.labelDiskFileSize = new System.Windows.Forms.Label();
            this.labelFileSize = new System.Windows.Forms.Label();
            this.labelFileType = new System.Windows.Forms.Label();
            this.labelFileName = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.fileNameTextBox = new System.Windows.Forms.TextBox();
            this.fileTypeTextBox = new System.Windows.Forms.TextBox();
            this.fileSizeTextBox = new System.Windows.Forms.TextBox();
            this.diskSizeTextBox = new System.Windows.Forms.TextBox();
            this.updatedDateTextBox = new System.Windows.Forms.TextBox();
            this.fileAttributeTextBox = new System.Windows.Forms.TextBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.labelFileCount = new System.Windows.Forms.Label();
            this.fileCountTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            //
            // labelFileAttribute
            //
            this.labelFileAttribute.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFileAttribute.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelFileAttribute.Location = new System.Drawing.Point(20, 317);
            this.labelFileAttribute.Name = "labelFileAttribute";
            this.labelFileAttribute.Size = new System.Drawing.Size(130, 17);
            this.labelFileAttribute.TabIndex = 8;
            this.labelFileAttribute.Text = "Attribute :";
            //
            // labelUpdatedDate
            //
            this.labelUpdatedDate.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelUpdatedDate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelUpdatedDate.Location = new System.Drawing.Point(20, 267);
            this.labelUpdatedDate.Name = "labelUpdatedDate";
            this.labelUpdatedDate.Size = new System.Drawing.Size(130, 17);
            this.labelUpdatedDate.TabIndex = 12;
            this.labelUpdatedDate.Text = "Modified :";
            //
            // labelDiskFileSize
            //
            this.labelDiskFileSize.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDiskFileSize.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelDiskFileSize.Location = new System.Drawing.Point(20, 216);
            this.labelDiskFileSize.Name = "labelDiskFileSize";
            this.labelDiskFileSize.Size = new System.Drawing.Size(130, 17);
            this.labelDiskFileSize.TabIndex = 3;
            this.labelDiskFileSize.Text = "Size on disk :";
            //
            // labelFileSize
            //
            this.labelFileSize.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFileSize.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelFileSize.Location = new System.Drawing.Point(20, 182);
            this.labelFileSize.Name = "labelFileSize";
            this.labelFileSize.Size = new System.Drawing.Size(130, 17);
            this.labelFileSize.TabIndex = 1;
            this.labelFileSize.Text = "Size :";
            //
            // labelFileType
            //
            this.labelFileType.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFileType.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelFileType.Location = new System.Drawing.Point(20, 131);
            this.labelFileType.Name = "labelFileType";
            this.labelFileType.Size = new System.Drawing.Size(130, 17);
            this.labelFileType.TabIndex = 5;
            this.labelFileType.Text = "Type of file :";
            //
            // labelFileName
            //
            this.labelFileName.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFileName.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelFileName.Location = new System.Drawing.Point(20, 29);
            this.labelFileName.Name = "labelFileName";
            this.labelFileName.Size = new System.Drawing.Size(130, 17);
            this.labelFileName.TabIndex = 4;
            this.labelFileName.Text = "File Name :";
            //
            // panel1
            //
            this.panel1.BackColor = System.Drawing.Color.DarkGray;
            this.panel1.Location = new System.Drawing.Point(20, 63);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(355, 1);
            this.panel1.TabIndex = 13;
            //
            // panel2
            //
            this.panel2.BackColor = System.Drawing.Color.DarkGray;
            this.panel2.Location = new System.Drawing.Point(20, 165);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(355, 1);
            this.panel2.TabIndex = 13;
            //
            // panel3
            //
            this.panel3.BackColor = System.Drawing.Color.DarkGray;
            this.panel3.Location = new System.Drawing.Point(20, 249);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(355, 1);
            this.panel3.TabIndex = 13;
            //
            // panel4
            //
            this.panel4.BackColor = System.Drawing.Color.DarkGray;
            this.panel4.Location = new System.Drawing.Point(20, 300);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(355, 1);
            this.panel4.TabIndex = 13;
            //
            // fileNameTextBox
            //
            this.fileNameTextBox.BackColor = System.Drawing.Color.White;
            this.fileNameTextBox.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.fileNameTextBox.Location = new System.Drawing.Point(163, 29);
            this.fileNameTextBox.Name = "fileNameTextBox";
            this.fileNameTextBox.ReadOnly = true;
            this.fileNameTextBox.Size = new System.Drawing.Size(202, 23);
            this.fileNameTextBox.TabIndex = 1;
            this.fileNameTextBox.Text = "0";
            //
            // fileTypeTextBox
            //
            this.fileTypeTextBox.BackColor = System.Drawing.Color.White;
            this.fileTypeTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.fileTypeTextBox.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.fileTypeTextBox.Location = new System.Drawing.Point(163, 131);
            this.fileTypeTextBox.Name = "fileTypeTextBox";
            this.fileTypeTextBox.ReadOnly = true;
            this.fileTypeTextBox.Size = new System.Drawing.Size(202, 16);
            this.fileTypeTextBox.TabIndex = 14;
            this.fileTypeTextBox.TabStop = false;
            this.fileTypeTextBox.Text = "0";
            //
            // fileSizeTextBox
            //
            this.fileSizeTextBox.BackColor = System.Drawing.Color.White;
            this.fileSizeTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.fileSizeTextBox.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.fileSizeTextBox.Location = new System.Drawing.Point(163, 182);
            this.fileSizeTextBox.Name = "fileSizeTextBox";
            this.fileSizeTextBox.ReadOnly = true;
            this.fileSizeTextBox.Size = new System.Drawing.Size(202, 16);
            this.fileSizeTextBox.TabIndex = 14;
            this.fileSizeTextBox.TabStop = false;
            this.fileSizeTextBox.Text = "0";
            //
            // diskSizeTextBox
            //
            this.diskSizeTextBox.BackColor = System.Drawing.Color.White;
            this.diskSizeTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.diskSizeTextBox.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.diskSizeTextBox.Location = new System.Drawing.Point(163, 216);
            this.diskSizeTextBox.Name = "diskSizeTextBox";
            this.diskSizeTextBox.ReadOnly = true;
            this.diskSizeTextBox.Size = new System.Drawing.Size(202, 16);
            this.diskSizeTextBox.TabIndex = 14;
            this.diskSizeTextBox.TabStop = false;
            this.diskSizeTextBox.Text = "0";
            //
            // updatedDateTextBox
            //
            this.updatedDateTextBox.BackColor = System.Drawing.Color.White;
            this.updatedDateTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.updatedDateTextBox.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.updatedDateTextBox.Location = new System.Drawing.Point(163, 267);
            this.updatedDateTextBox.Name = "updatedDateTextBox";
            this.updatedDateTextBox.ReadOnly = true;
            this.updatedDateTextBox.Size = new System.Drawing.Size(202, 16);
            this.updatedDateTextBox.TabIndex = 14;
            this.updatedDateTextBox.TabStop = false;
            this.updatedDateTextBox.Text = "0";
            //
            // fileAttributeTextBox
            //
            this.fileAttributeTextBox.BackColor = System.Drawing.Color.White;
            this.fileAttributeTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.fileAttributeTextBox.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.fileAttributeTextBox.Location = new System.Drawing.Point(163, 317);
            this.fileAttributeTextBox.Name = "fileAttributeTextBox";
            this.fileAttributeTextBox.ReadOnly = true;
            this.fileAttributeTextBox.Size = new System.Drawing.Size(202, 16);
            this.fileAttributeTextBox.TabIndex = 14;
            this.fileAttributeTextBox.TabStop = false;
            this.fileAttributeTextBox.Text = "0";
            //
            // panel5
            //
            this.panel5.BackColor = System.Drawing.Color.DarkGray;
            this.panel5.Location = new System.Drawing.Point(20, 114);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(355, 1);
            this.panel5.TabIndex = 13;
            //
            // labelFileCount
            //
            this.labelFileCount.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFileCount.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelFileCount.Location = new System.Drawing.Point(20, 80);
            this.labelFileCount.Name = "labelFileCount";
            this.labelFileCount.Size = new System.Drawing.Size(130, 17);
            this.labelFileCount.TabIndex = 5;
            this.labelFileCount.Text = "File Count :";
            //
            // fileCountTextBox
            //
            this.fileCountTextBox.BackColor = System.Drawing.Color.White;
            this.fileCountTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.fileCountTextBox.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.fileCountTextBox.Location = new System.Drawing.Point(163, 80);
            this.fileCountTextBox.Name = "fileCountTextBox";
            this.fileCountTextBox.ReadOnly = true;
            this.fileCountTextBox.Size = new System.Drawing.Size(202, 16);
            this.fileCountTextBox.TabIndex = 14;
            this.fileCountTextBox.TabStop = false;
            this.fileCountTextBox.Text = "0";
            //
            // PropertyItemsUI
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.fileAttributeTextBox);
            this.Controls.Add(this.updatedDateTextBox);
            this.Controls.Add(this.diskSizeTextBox);
            this.Controls.Add(this.fileSizeTextBox);
            this.Controls.Add(this.fileCountTextBox);
            this.Controls.Add(this.fileTypeTextBox);
            this.Controls.Add(this.fileNameTextBox);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.labelFileAttribute);
            this.Controls.Add(this.labelUpdatedDate);
            this.Controls.Add(this.labelDiskFileSize);
            this.Controls.Add(this.labelFileSize);
            this.Controls.Add(this.labelFileCount);
            this.Controls.Add(this.labelFileType);
            this.Controls.Add(this.labelFileName);
            this.Name = "PropertyItemsUI";
            this.Size = new System.Drawing.Size(395, 421);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        private int testCount;
        private long fileSize;
        private long diskFileSize;

        private System.Windows.Forms.Label labelFileAttribute;
        private System.Windows.Forms.Label labelUpdatedDate;
        private System.Windows.Forms.Label labelDiskFileSize;
        private System.Windows.Forms.Label labelFileSize;
        private System.Windows.Forms.Label labelFileType;
        private System.Windows.Forms.Label labelFileName;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.TextBox fileNameTextBox;
        private System.Windows.Forms.TextBox fileTypeTextBox;
        private System.Windows.Forms.TextBox fileSizeTextBox;
        private System.Windows.Forms.TextBox diskSizeTextBox;
        private System.Windows.Forms.TextBox updatedDateTextBox;
        private System.Windows.Forms.TextBox fileAttributeTextBox;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label labelFileCount;
        private System.Windows.Forms.TextBox fileCountTextBox;

        #region Local Variables

        /// <summary>
        /// Name of the file.
        /// </summary>
        private string fileName = string.Empty;

        /// <summary>
        /// Type of the file.
        /// </summary>
        private string fileType = string.Empty;

        /// <summary>
        /// Final Updated Date.
        /// </summary>
        private System.DateTime updatedDate = new System.DateTime();

        /// <summary>
        /// File Attribute.
        /// </summary>
        private string fileAttribute = string.Empty;
        #endregion
    }
}
