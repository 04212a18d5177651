/*
 * Extends the wait indicator with a Cancel button that relabels the form and raises Cancelled. The
 * form is not closed here, so closing is left to End on the base form.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace Agilent.BELDEREX.GuiModels
{
	/// <summary>
	/// キャンセルボタンを持つプロセスステータスインディケータークラス
	/// </summary>
	public class CancelWaitIndicatorForm : WaitIndicatorForm, ICancelWaitIndicator
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button button_Cancel;

		public event EventHandler Cancelled;

		public CancelWaitIndicatorForm()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			// An empty handler keeps Cancelled non-null, so the click handler can raise it without
			// a null check.
			this.Cancelled += new EventHandler(delegate(object sender, EventArgs args) {});
		}

		private void button_Cancel_Click(object sender, System.EventArgs e)
		{
			this.label.Text = "Cancelling...";
			this.Cancelled(this, e);
		}

		/// <summary>
		/// 使用されているすべてのリソースを解放します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}



		#region InitializeComponent
		private void InitializeComponent()
		{
			this.button_Cancel = new System.Windows.Forms.Button();
			this.panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel
			// 
			this.panel.Controls.Add(this.button_Cancel);
			this.panel.Size = new System.Drawing.Size(202, 81);
			this.panel.Controls.SetChildIndex(this.label, 0);
			this.panel.Controls.SetChildIndex(this.button_Cancel, 0);
			// 
			// button_Cancel
			// 
			this.button_Cancel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button_Cancel.Location = new System.Drawing.Point(109, 54);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(75, 23);
			this.button_Cancel.TabIndex = 4;
			this.button_Cancel.Text = "Cancel";
			this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
			// 
			// CancelWiatIndicatorForm
			// 
			this.ClientSize = new System.Drawing.Size(202, 81);
			this.Name = "CancelWiatIndicatorForm";
			this.panel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}

}
