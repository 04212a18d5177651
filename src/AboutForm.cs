using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
// Outside Class Library
using Agilent.BELDEREX.GuiModels.Properties;


namespace Agilent.BELDEREX.GuiModels {
  public class AboutForm : System.Windows.Forms.Form{
    private System.Windows.Forms.Button okButton;
    private System.Windows.Forms.Label versionRevLabel;
    private System.Windows.Forms.Label copyRightsLabel;
    private System.Windows.Forms.Label firmwareLabel;
    private System.Windows.Forms.PictureBox pictureBox1;
    private System.Windows.Forms.Label easyEXPERTRevLabel;
    private System.Windows.Forms.Label easyEXPERTLabel;
    private System.Windows.Forms.PictureBox pbKeysightLogo;
    private System.Windows.Forms.PictureBox pictureBox2;
    private System.Windows.Forms.Label productNameLabel;
    private System.ComponentModel.IContainer components;

    public AboutForm(string firmwareRev, string easyExpertRev){
      // InitializeComponent has to run first, because it creates the labels and fills them with
      // placeholder text that the two arguments then replace.
      InitializeComponent();
      versionRevLabel.Text = firmwareRev;
      easyEXPERTRevLabel.Text = easyExpertRev;
    }

    protected override void OnLoad(EventArgs e){
      base.OnLoad(e);
      FieldLabelTraits flTraits = new FieldLabelTraits();
      flTraits.ApplyTo(firmwareLabel);
      flTraits.ApplyTo(easyEXPERTLabel);
    }

    protected override void Dispose(bool disposing){
      if (disposing && components != null)
	    components.Dispose();
      base.Dispose(disposing);
    } 

    /// <summary>
    /// The one button is both AcceptButton and CancelButton and carries DialogResult.Cancel, so
    /// Enter, Esc or a click each close a modal showing with Cancel.
    /// </summary>
    private void InitializeComponent(){
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutForm));
      this.okButton = new System.Windows.Forms.Button();
	this.versionRevLabel = new System.Windows.Forms.Label();
	this.copyRightsLabel = new System.Windows.Forms.Label();
	this.firmwareLabel = new System.Windows.Forms.Label();
	this.pictureBox1 = new System.Windows.Forms.PictureBox();
	this.easyEXPERTRevLabel = new System.Windows.Forms.Label();
	this.easyEXPERTLabel = new System.Windows.Forms.Label();
	this.pbKeysightLogo = new System.Windows.Forms.PictureBox();
	this.pictureBox2 = new System.Windows.Forms.PictureBox();
	this.productNameLabel = new System.Windows.Forms.Label();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pbKeysightLogo)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
      this.SuspendLayout();
      // 
      // okButton
      // 
      this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.okButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.okButton.Location = new System.Drawing.Point(354, 179);
      this.okButton.Name = "okButton";
      this.okButton.Size = new System.Drawing.Size(84, 24);
      this.okButton.TabIndex = 0;
      this.okButton.Text = "Close";
      this.okButton.UseVisualStyleBackColor = true;
      // 
      // versionRevLabel
      // 
      this.versionRevLabel.AutoSize = true;
      this.versionRevLabel.Font = new System.Drawing.Font("Tahoma", 10F);
      this.versionRevLabel.Location = new System.Drawing.Point(191, 152);
      this.versionRevLabel.Name = "versionRevLabel";
      this.versionRevLabel.Size = new System.Drawing.Size(91, 17);
      this.versionRevLabel.TabIndex = 1;
      this.versionRevLabel.Text = "Firmware Rev";
      this.versionRevLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // copyRightsLabel
      // 
      this.copyRightsLabel.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.copyRightsLabel.Location = new System.Drawing.Point(86, 66);
      this.copyRightsLabel.Name = "copyRightsLabel";
      this.copyRightsLabel.Size = new System.Drawing.Size(301, 16);
      this.copyRightsLabel.TabIndex = 1;
      this.copyRightsLabel.Text = "(c) Keysight Technologies, 2005-2020.";
      this.copyRightsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // firmwareLabel
      // 
      this.firmwareLabel.AutoSize = true;
      this.firmwareLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
      this.firmwareLabel.Location = new System.Drawing.Point(20, 152);
      this.firmwareLabel.Name = "firmwareLabel";
      this.firmwareLabel.Size = new System.Drawing.Size(115, 17);
      this.firmwareLabel.TabIndex = 2;
      this.firmwareLabel.Text = "Firmware Rev. :";
      this.firmwareLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // pictureBox1
      // 
      this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
      this.pictureBox1.Location = new System.Drawing.Point(12, 18);
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.Size = new System.Drawing.Size(64, 64);
      this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
      this.pictureBox1.TabIndex = 3;
      this.pictureBox1.TabStop = false;
      // 
      // easyEXPERTRevLabel
      // 
      this.easyEXPERTRevLabel.AutoSize = true;
      this.easyEXPERTRevLabel.Font = new System.Drawing.Font("Tahoma", 10F);
      this.easyEXPERTRevLabel.Location = new System.Drawing.Point(191, 120);
      this.easyEXPERTRevLabel.Name = "easyEXPERTRevLabel";
      this.easyEXPERTRevLabel.Size = new System.Drawing.Size(114, 17);
      this.easyEXPERTRevLabel.TabIndex = 1;
      this.easyEXPERTRevLabel.Text = "EasyEXPERT Rev";
      this.easyEXPERTRevLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // easyEXPERTLabel
      // 
      this.easyEXPERTLabel.AutoSize = true;
      this.easyEXPERTLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
      this.easyEXPERTLabel.Location = new System.Drawing.Point(20, 120);
      this.easyEXPERTLabel.Name = "easyEXPERTLabel";
      this.easyEXPERTLabel.Size = new System.Drawing.Size(139, 17);
      this.easyEXPERTLabel.TabIndex = 2;
      this.easyEXPERTLabel.Text = "EasyEXPERT Rev. :";
      this.easyEXPERTLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // pbKeysightLogo
      // 
      this.pbKeysightLogo.Image = ((System.Drawing.Image)(resources.GetObject("pbKeysightLogo.Image")));
      this.pbKeysightLogo.Location = new System.Drawing.Point(0, 210);
      this.pbKeysightLogo.Name = "pbKeysightLogo";
      this.pbKeysightLogo.Size = new System.Drawing.Size(450, 50);
      this.pbKeysightLogo.TabIndex = 5;
      this.pbKeysightLogo.TabStop = false;
      // 
      // pictureBox2
      // 
      this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
      this.pictureBox2.Location = new System.Drawing.Point(0, 0);
      this.pictureBox2.Name = "pictureBox2";
      this.pictureBox2.Size = new System.Drawing.Size(450, 6);
      this.pictureBox2.TabIndex = 6;
      this.pictureBox2.TabStop = false;
      // 
      // productNameLabel
      // 
      this.productNameLabel.Font = new System.Drawing.Font("Arial Narrow", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.productNameLabel.Location = new System.Drawing.Point(88, 18);
      this.productNameLabel.Name = "productNameLabel";
      this.productNameLabel.Size = new System.Drawing.Size(321, 41);
      this.productNameLabel.TabIndex = 7;
      this.productNameLabel.Text = "EasyEXPERT group+";
      // 
      // AboutForm
      // 
      this.AcceptButton = this.okButton;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(231)))), ((int)(((byte)(231)))));
      this.CancelButton = this.okButton;
      this.ClientSize = new System.Drawing.Size(450, 260);
      this.Controls.Add(this.productNameLabel);
      this.Controls.Add(this.pictureBox2);
      this.Controls.Add(this.pbKeysightLogo);
      this.Controls.Add(this.pictureBox1);
      this.Controls.Add(this.easyEXPERTLabel);
      this.Controls.Add(this.firmwareLabel);
      this.Controls.Add(this.copyRightsLabel);
      this.Controls.Add(this.easyEXPERTRevLabel);
      this.Controls.Add(this.versionRevLabel);
      this.Controls.Add(this.okButton);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "AboutForm";
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "About EasyEXPERT";
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pbKeysightLogo)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
  }
} // End of namespace.
