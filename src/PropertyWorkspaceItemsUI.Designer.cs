namespace Agilent.BELDEREX.GuiModels
{
    partial class PropertyWorkspaceItemsUI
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
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.labelWrokspaceDiskFile = new System.Windows.Forms.Label();
            this.labelWorkspaceFile = new System.Windows.Forms.Label();
            this.labelMyFavorite = new System.Windows.Forms.Label();
            this.labelWorkspaceName = new System.Windows.Forms.Label();
            this.labelTestResult = new System.Windows.Forms.Label();
            this.workspaceNameTextBox = new System.Windows.Forms.TextBox();
            this.myFavoriteCountTextBox = new System.Windows.Forms.TextBox();
            this.testResultCountTextBox = new System.Windows.Forms.TextBox();
            this.fileSizeTextBox = new System.Windows.Forms.TextBox();
            this.diskSizeTextBox = new System.Windows.Forms.TextBox();
            this.testDefinitionCountTextBox = new System.Windows.Forms.TextBox();
            this.labelTestDefinitions = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            //
            // panel3
            //
            this.panel3.BackColor = System.Drawing.Color.DarkGray;
            this.panel3.Location = new System.Drawing.Point(20, 283);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(355, 1);
            this.panel3.TabIndex = 25;
            //
            // panel2
            //
            this.panel2.BackColor = System.Drawing.Color.DarkGray;
            this.panel2.Location = new System.Drawing.Point(20, 192);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(355, 1);
            this.panel2.TabIndex = 28;
            //
            // labelWrokspaceDiskFile
            //
            this.labelWrokspaceDiskFile.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelWrokspaceDiskFile.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelWrokspaceDiskFile.Location = new System.Drawing.Point(20, 247);
            this.labelWrokspaceDiskFile.Name = "labelWrokspaceDiskFile";
            this.labelWrokspaceDiskFile.Size = new System.Drawing.Size(130, 17);
            this.labelWrokspaceDiskFile.TabIndex = 16;
            this.labelWrokspaceDiskFile.Text = "Size on disk :";
            //
            // labelWorkspaceFile
            //
            this.labelWorkspaceFile.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelWorkspaceFile.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelWorkspaceFile.Location = new System.Drawing.Point(20, 211);
            this.labelWorkspaceFile.Name = "labelWorkspaceFile";
            this.labelWorkspaceFile.Size = new System.Drawing.Size(130, 17);
            this.labelWorkspaceFile.TabIndex = 14;
            this.labelWorkspaceFile.Text = "Size :";
            //
            // labelMyFavorite
            //
            this.labelMyFavorite.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMyFavorite.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelMyFavorite.Location = new System.Drawing.Point(20, 120);
            this.labelMyFavorite.Name = "labelMyFavorite";
            this.labelMyFavorite.Size = new System.Drawing.Size(130, 17);
            this.labelMyFavorite.TabIndex = 18;
            this.labelMyFavorite.Text = "My Favorite Count :";
            //
            // labelWorkspaceName
            //
            this.labelWorkspaceName.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelWorkspaceName.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelWorkspaceName.Location = new System.Drawing.Point(20, 29);
            this.labelWorkspaceName.Name = "labelWorkspaceName";
            this.labelWorkspaceName.Size = new System.Drawing.Size(130, 17);
            this.labelWorkspaceName.TabIndex = 17;
            this.labelWorkspaceName.Text = "Workspace Name :";
            //
            // labelTestResult
            //
            this.labelTestResult.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTestResult.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelTestResult.Location = new System.Drawing.Point(20, 156);
            this.labelTestResult.Name = "labelTestResult";
            this.labelTestResult.Size = new System.Drawing.Size(130, 17);
            this.labelTestResult.TabIndex = 24;
            this.labelTestResult.Text = "Test Results Count :";
            //
            // workspaceNameTextBox
            //
            this.workspaceNameTextBox.BackColor = System.Drawing.Color.White;
            this.workspaceNameTextBox.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.workspaceNameTextBox.Location = new System.Drawing.Point(166, 29);
            this.workspaceNameTextBox.Name = "workspaceNameTextBox";
            this.workspaceNameTextBox.ReadOnly = true;
            this.workspaceNameTextBox.Size = new System.Drawing.Size(202, 23);
            this.workspaceNameTextBox.TabIndex = 1;
            this.workspaceNameTextBox.Text = "0";
            //
            // myFavoriteCountTextBox
            //
            this.myFavoriteCountTextBox.BackColor = System.Drawing.Color.White;
            this.myFavoriteCountTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.myFavoriteCountTextBox.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.myFavoriteCountTextBox.Location = new System.Drawing.Point(166, 120);
            this.myFavoriteCountTextBox.Name = "myFavoriteCountTextBox";
            this.myFavoriteCountTextBox.ReadOnly = true;
            this.myFavoriteCountTextBox.Size = new System.Drawing.Size(202, 16);
            this.myFavoriteCountTextBox.TabIndex = 29;
            this.myFavoriteCountTextBox.TabStop = false;
            this.myFavoriteCountTextBox.Text = "0";
            //
            // testResultCountTextBox
            //
            this.testResultCountTextBox.BackColor = System.Drawing.Color.White;
            this.testResultCountTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.testResultCountTextBox.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.testResultCountTextBox.Location = new System.Drawing.Point(166, 156);
            this.testResultCountTextBox.Name = "testResultCountTextBox";
            this.testResultCountTextBox.ReadOnly = true;
            this.testResultCountTextBox.Size = new System.Drawing.Size(202, 16);
            this.testResultCountTextBox.TabIndex = 29;
            this.testResultCountTextBox.TabStop = false;
            this.testResultCountTextBox.Text = "0";
            //
            // fileSizeTextBox
            //
            this.fileSizeTextBox.BackColor = System.Drawing.Color.White;
            this.fileSizeTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.fileSizeTextBox.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.fileSizeTextBox.Location = new System.Drawing.Point(166, 211);
            this.fileSizeTextBox.Name = "fileSizeTextBox";
            this.fileSizeTextBox.ReadOnly = true;
            this.fileSizeTextBox.Size = new System.Drawing.Size(202, 16);
            this.fileSizeTextBox.TabIndex = 29;
            this.fileSizeTextBox.TabStop = false;
            this.fileSizeTextBox.Text = "0";
            //
            // diskSizeTextBox
            //
            this.diskSizeTextBox.BackColor = System.Drawing.Color.White;
            this.diskSizeTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.diskSizeTextBox.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.diskSizeTextBox.Location = new System.Drawing.Point(166, 247);
            this.diskSizeTextBox.Name = "diskSizeTextBox";
            this.diskSizeTextBox.ReadOnly = true;
            this.diskSizeTextBox.Size = new System.Drawing.Size(202, 16);
            this.diskSizeTextBox.TabIndex = 29;
            this.diskSizeTextBox.TabStop = false;
            this.diskSizeTextBox.Text = "0";
            //
            // testDefinitionCountTextBox
            //
            this.testDefinitionCountTextBox.BackColor = System.Drawing.Color.White;
            this.testDefinitionCountTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.testDefinitionCountTextBox.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.testDefinitionCountTextBox.Location = new System.Drawing.Point(166, 85);
            this.testDefinitionCountTextBox.Name = "testDefinitionCountTextBox";
            this.testDefinitionCountTextBox.ReadOnly = true;
            this.testDefinitionCountTextBox.Size = new System.Drawing.Size(202, 16);
            this.testDefinitionCountTextBox.TabIndex = 31;
            this.testDefinitionCountTextBox.TabStop = false;
            this.testDefinitionCountTextBox.Text = "0";
            //
            // labelTestDefinitions
            //
            this.labelTestDefinitions.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTestDefinitions.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelTestDefinitions.Location = new System.Drawing.Point(20, 85);
            this.labelTestDefinitions.Name = "labelTestDefinitions";
            this.labelTestDefinitions.Size = new System.Drawing.Size(130, 17);
            this.labelTestDefinitions.TabIndex = 30;
            this.labelTestDefinitions.Text = "Application Count :";
            //
            // panel1
            //
            this.panel1.BackColor = System.Drawing.Color.DarkGray;
            this.panel1.Location = new System.Drawing.Point(20, 65);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(355, 1);
            this.panel1.TabIndex = 29;
            //
            // PropertyWorkspaceItemsUI
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.testDefinitionCountTextBox);
            this.Controls.Add(this.labelTestDefinitions);
            this.Controls.Add(this.diskSizeTextBox);
            this.Controls.Add(this.fileSizeTextBox);
            this.Controls.Add(this.testResultCountTextBox);
            this.Controls.Add(this.myFavoriteCountTextBox);
            this.Controls.Add(this.workspaceNameTextBox);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.labelTestResult);
            this.Controls.Add(this.labelWrokspaceDiskFile);
            this.Controls.Add(this.labelWorkspaceFile);
            this.Controls.Add(this.labelMyFavorite);
            this.Controls.Add(this.labelWorkspaceName);
            this.Name = "PropertyWorkspaceItemsUI";
            this.Size = new System.Drawing.Size(395, 421);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        private string wrokspaceName = string.Empty;
        private int applicationCount;
        private int myFavoriteCount;
        private int testResultCount;
        private long wsSize;
        private long wsDiskSize;

        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label labelWrokspaceDiskFile;
        private System.Windows.Forms.Label labelWorkspaceFile;
        private System.Windows.Forms.Label labelMyFavorite;
        private System.Windows.Forms.Label labelWorkspaceName;
        private System.Windows.Forms.Label labelTestResult;
        private System.Windows.Forms.TextBox workspaceNameTextBox;
        private System.Windows.Forms.TextBox myFavoriteCountTextBox;
        private System.Windows.Forms.TextBox testResultCountTextBox;
        private System.Windows.Forms.TextBox fileSizeTextBox;
        private System.Windows.Forms.TextBox diskSizeTextBox;
        private System.Windows.Forms.TextBox testDefinitionCountTextBox;
        private System.Windows.Forms.Label labelTestDefinitions;
        private System.Windows.Forms.Panel panel1;

    }
}
