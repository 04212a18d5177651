/*
 * Runs the modal dialog that shows a message with an optional details section, growing or
 * shrinking its height to reveal or hide the details panel below the message panel. The
 * constructor measures the window frame height once, and every later resize is the message panel
 * height plus that frame height, with the details panel height added when details are open.
 * OnPaint adjusts the message scroll bar and the details button whenever the form repaints, and
 * hiding the form collapses it back. The report button only raises GenerateReportRequested, so the
 * report itself is written by whoever subscribes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Agilent.BELDEREX.GuiModels
{
	/// <summary>
	/// <c>DefaultMessengerForm</c> is the <c>Form</c> class for default messenger implementation.
	/// </summary>
	public class DefaultMessengerForm : AutoForm
	{
		/// <summary>
		/// Occurs when the user wants to generate error report.
		/// </summary>
		public event EventHandler GenerateReportRequested;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.TextBox messageTextBox;
		private System.Windows.Forms.Label iconLabel;
		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.Button detailsButton;
		private System.Windows.Forms.TextBox detailsTextBox;
		private System.Windows.Forms.Label detailsLabel;
		private System.Windows.Forms.Panel messagePanel;
		private System.Windows.Forms.Panel detailsPanel;
		private System.Windows.Forms.Panel buttonsPanel;
		private System.Windows.Forms.Button generateButton;

		private bool details = false;
		/// <summary>
		/// Window height minus client height, so a client height can be turned into a form height.
		/// </summary>
		private int captionHeight = 0;

		/// <summary>
		/// Initializes a new instance of the <c>DefaultMessengerForm</c> class with the default parameters.
		/// </summary>
		public DefaultMessengerForm()
		{
			this.InitializeComponent();
			// Measured right after InitializeComponent, while the client size is still the
			// designer's 386x328.
			this.captionHeight = this.DesktopBounds.Height - this.ClientRectangle.Height;
			this.Height = this.messagePanel.Height + this.captionHeight;
			this.details = false;
			this.GenerateReportRequested += new EventHandler(Fallback);
		}

		/// <summary>
		/// Gets or sets the message displayed in <c>DefaultMessengerForm</c>.
		/// </summary>
		public string Message
		{
			get { return this.messageTextBox.Text; }
			set 
			{
				if (value == null)
				{
					this.messageTextBox.Text = string.Empty;
				}
				else
				{
					// Turns every line break into CRLF, which a multiline TextBox needs to break
					// lines; e.g. "a\nb\r\nc" becomes "a\nb\nc" and then "a\r\nb\r\nc". The first
					// step keeps an existing CRLF from becoming "\r\r\n".
					value = value.Replace("\r\n", "\n");
					value = value.Replace("\n", "\r\n");
					this.messageTextBox.Text = value;
				}
				// Repaint reruns OnPaint, which decides the scroll bar for the new text.
				this.Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the message details displayed in <c>DefaultMessengerForm</c>.
		/// </summary>
		public string MessageDetails
		{
			get { return this.detailsTextBox.Text; }
			set 
			{ 
				if (value == null)
				{
					this.detailsTextBox.Text = string.Empty;
					return;
				}
				value = value.Replace("\r\n", "\n");
				value = value.Replace("\n", "\r\n");
				// Unlike Message this does not invalidate, so the details button's visibility only
				// catches up on the next paint.
				this.detailsTextBox.Text = value;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			SizeF messageSize = e.Graphics.MeasureString(this.messageTextBox.Text, this.messageTextBox.Font, this.messageTextBox.Width);
			// The vertical scroll bar appears only when the wrapped text, rounded up, is taller
			// than the 74-pixel box, e.g. 74.2 becomes 75 and scrolls.
			messageTextBox.ScrollBars = (((int)Math.Ceiling(messageSize.Height)) > this.messageTextBox.Height) ? ScrollBars.Vertical : ScrollBars.None;
			// With the designer sizes this is 128 plus the frame height when collapsed, or 328
			// plus the frame height with details open.
			this.Height = this.messagePanel.Height + this.captionHeight + ((this.details) ? this.detailsPanel.Height : 0);
			this.detailsButton.Visible = this.detailsTextBox.Text.Length > 0;
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			// Each hide collapses the details, so the next message opens collapsed.
			if (!this.Visible)
			{
				this.details = false;
				this.detailsButton.Text = "Details";
				this.Height = this.messagePanel.Height + this.captionHeight;
			}
		}

		private void detailsButton_Click(object sender, EventArgs e)
		{
			if (this.details)
			{
				this.Height = this.messagePanel.Height + this.captionHeight;
				this.detailsButton.Text = "Details";
			}
			else
			{
				this.Height = this.messagePanel.Height + this.detailsPanel.Height + this.captionHeight;
				this.detailsButton.Text = "Close";
			}
			// Flipped last, so the branch above acts on the state before the click.
			this.details = !this.details;
		}

		private void generateButton_Click(object sender, System.EventArgs e)
		{
			// Safe to raise without a null check because the constructor subscribes Fallback.
			this.GenerateReportRequested(sender, e);
		}

		private void Fallback(object sender, EventArgs e)
		{
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DefaultMessengerForm));
			this.okButton = new System.Windows.Forms.Button();
			this.detailsButton = new System.Windows.Forms.Button();
			this.messageTextBox = new System.Windows.Forms.TextBox();
			this.iconLabel = new System.Windows.Forms.Label();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.detailsTextBox = new System.Windows.Forms.TextBox();
			this.detailsLabel = new System.Windows.Forms.Label();
			this.messagePanel = new System.Windows.Forms.Panel();
			this.buttonsPanel = new System.Windows.Forms.Panel();
			this.detailsPanel = new System.Windows.Forms.Panel();
			this.generateButton = new System.Windows.Forms.Button();
			this.messagePanel.SuspendLayout();
			this.buttonsPanel.SuspendLayout();
			this.detailsPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.okButton.Location = new System.Drawing.Point(88, 15);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(86, 24);
			this.okButton.TabIndex = 1;
			this.okButton.Text = "OK";
			// 
			// detailsButton
			// 
			this.detailsButton.Location = new System.Drawing.Point(224, 15);
			this.detailsButton.Name = "detailsButton";
			this.detailsButton.Size = new System.Drawing.Size(86, 24);
			this.detailsButton.TabIndex = 2;
			this.detailsButton.Text = "Details...";
			this.detailsButton.Click += new System.EventHandler(this.detailsButton_Click);
			// 
			// messageTextBox
			// 
			this.messageTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.messageTextBox.Location = new System.Drawing.Point(64, 8);
			this.messageTextBox.Multiline = true;
			this.messageTextBox.Name = "messageTextBox";
			this.messageTextBox.ReadOnly = true;
			this.messageTextBox.Size = new System.Drawing.Size(312, 74);
			this.messageTextBox.TabIndex = 0;
			this.messageTextBox.TabStop = false;
			// 
			// iconLabel
			// 
			this.iconLabel.ImageIndex = 0;
			this.iconLabel.ImageList = this.imageList;
			this.iconLabel.Location = new System.Drawing.Point(32, 11);
			this.iconLabel.Name = "iconLabel";
			this.iconLabel.Size = new System.Drawing.Size(16, 16);
			this.iconLabel.TabIndex = 0;
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList.Images.SetKeyName(0, "");
			// 
			// detailsTextBox
			// 
			this.detailsTextBox.Location = new System.Drawing.Point(16, 24);
			this.detailsTextBox.Multiline = true;
			this.detailsTextBox.Name = "detailsTextBox";
			this.detailsTextBox.ReadOnly = true;
			this.detailsTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.detailsTextBox.Size = new System.Drawing.Size(360, 130);
			this.detailsTextBox.TabIndex = 5;
			// 
			// detailsLabel
			// 
			this.detailsLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.detailsLabel.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.detailsLabel.Location = new System.Drawing.Point(16, 8);
			this.detailsLabel.Name = "detailsLabel";
			this.detailsLabel.Size = new System.Drawing.Size(64, 16);
			this.detailsLabel.TabIndex = 0;
			this.detailsLabel.Text = "Details :";
			// 
			// messagePanel
			// 
			this.messagePanel.Controls.Add(this.buttonsPanel);
			this.messagePanel.Controls.Add(this.messageTextBox);
			this.messagePanel.Controls.Add(this.iconLabel);
			this.messagePanel.Location = new System.Drawing.Point(0, 0);
			this.messagePanel.Name = "messagePanel";
			this.messagePanel.Size = new System.Drawing.Size(386, 128);
			this.messagePanel.TabIndex = 0;
			// 
			// buttonsPanel
			// 
			this.buttonsPanel.Controls.Add(this.okButton);
			this.buttonsPanel.Controls.Add(this.detailsButton);
			this.buttonsPanel.Location = new System.Drawing.Point(64, 82);
			this.buttonsPanel.Name = "buttonsPanel";
			this.buttonsPanel.Size = new System.Drawing.Size(320, 46);
			this.buttonsPanel.TabIndex = 1;
			// 
			// detailsPanel
			// 
			this.detailsPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.detailsPanel.Controls.Add(this.detailsTextBox);
			this.detailsPanel.Controls.Add(this.detailsLabel);
			this.detailsPanel.Controls.Add(this.generateButton);
			this.detailsPanel.Location = new System.Drawing.Point(0, 128);
			this.detailsPanel.Name = "detailsPanel";
			this.detailsPanel.Size = new System.Drawing.Size(386, 200);
			this.detailsPanel.TabIndex = 1;
			// 
			// generateButton
			// 
			this.generateButton.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.generateButton.Location = new System.Drawing.Point(178, 160);
			this.generateButton.Name = "generateButton";
			this.generateButton.Size = new System.Drawing.Size(172, 24);
			this.generateButton.TabIndex = 2;
			this.generateButton.Text = "Generate Error Report";
			this.generateButton.Click += new System.EventHandler(this.generateButton_Click);
			// 
			// DefaultMessengerForm
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.CancelButton = this.okButton;
			this.ClientSize = new System.Drawing.Size(386, 328);
			this.Controls.Add(this.detailsPanel);
			this.Controls.Add(this.messagePanel);
			this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DefaultMessengerForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.messagePanel.ResumeLayout(false);
			this.messagePanel.PerformLayout();
			this.buttonsPanel.ResumeLayout(false);
			this.detailsPanel.ResumeLayout(false);
			this.detailsPanel.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
