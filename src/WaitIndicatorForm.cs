/*
 * A small dialog without a control box that shows a message and a progress bar sliding across a
 * framed strip while work runs. ShowDialog starts a timer that moves the bar one step on each tick
 * and wraps it back to the left once it passes the strip's right edge. End may be called from any
 * thread: it waits until the window handle exists, then closes the form on the UI thread.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

namespace Agilent.BELDEREX.GuiModels
{
	/// <summary>
	/// Process Status Indicator
	/// 
	/// This class provides an easy to use indication to the 
	/// user that a process is running as well as information 
	/// about what the process is doing.
	/// </summary>
	public class WaitIndicatorForm : AutoForm, IWaitIndicator
	{
		/// <summary>
		/// The next left position of the sliding bar, in pixels relative to the strip.
		/// </summary>
		private int				current;

		private System.ComponentModel.IContainer components;
		protected System.Windows.Forms.Panel panel;
		private System.Windows.Forms.Timer timer;
		private System.Windows.Forms.Panel panel_Indicator;
		private System.Windows.Forms.ProgressBar progressBar;
		protected System.Windows.Forms.Label label;

		private ManualResetEvent initEvent = new ManualResetEvent(false);
		
		public WaitIndicatorForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.current = this.progressBar.Left;
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);

			// Releases any End calls that arrived before the window existed.
			this.initEvent.Set();
		}

		/// <summary>
		/// This method hides the base ShowDialog rather than overriding it, so the timer starts
		/// only when the call is made through this type.
		/// </summary>
		public new DialogResult ShowDialog()
		{
			this.timer.Start();
			return base.ShowDialog();
		}

		public new DialogResult ShowDialog(IWin32Window owner)
		{
			this.timer.Start();
			return base.ShowDialog(owner);
		}

		public void End()
		{
			this.initEvent.WaitOne();

			if(this.InvokeRequired)
			{
				this.Invoke(new MethodInvoker(this.DoClose));
				return;
			}

			this.DoClose();
		}

		private void DoClose()
		{
			this.timer.Stop();
			this.Close();
		}

		private void ProgressValue(int value)
		{
			this.progressBar.Left = value;
		}

		public void ResetIndicator()
		{
			this.current = -this.progressBar.Width;
		}

		private void timer_Tick(object sender, System.EventArgs e)
		{
			this.ProgressValue(this.current);

			// Each step is a twentieth of the strip width: 168 / 20 = 8 pixels per 250 ms tick.
			// Past 168 the bar restarts at -60, just off the left edge.
			if((this.current += this.panel_Indicator.Width / 20) > this.panel_Indicator.Width)
			{
				this.ResetIndicator();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(this.components != null)
				{
					this.components.Dispose();
				}
				
				if(this.initEvent != null)
				{
					this.initEvent.Close();
				}
			}
			base.Dispose( disposing );
		}

		#region InitializeComponent
		private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		this.panel = new System.Windows.Forms.Panel();
		this.label = new System.Windows.Forms.Label();
		this.panel_Indicator = new System.Windows.Forms.Panel();
		this.progressBar = new System.Windows.Forms.ProgressBar();
		this.timer = new System.Windows.Forms.Timer(this.components);
		this.panel.SuspendLayout();
		this.panel_Indicator.SuspendLayout();
		this.SuspendLayout();
		// 
		// panel
		// 
		this.panel.Controls.Add(this.label);
		this.panel.Controls.Add(this.panel_Indicator);
		this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
		this.panel.Location = new System.Drawing.Point(0, 0);
		this.panel.Name = "panel";
		this.panel.Size = new System.Drawing.Size(202, 58);
		this.panel.TabIndex = 0;
		// 
		// label
		// 
		this.label.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		this.label.Location = new System.Drawing.Point(16, 8);
		this.label.Name = "label";
		this.label.Size = new System.Drawing.Size(100, 16);
		this.label.TabIndex = 3;
		this.label.Text = "Please wait...";
		// 
		// panel_Indicator
		// 
		this.panel_Indicator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
		this.panel_Indicator.Controls.Add(this.progressBar);
		this.panel_Indicator.Location = new System.Drawing.Point(16, 32);
		this.panel_Indicator.Name = "panel_Indicator";
		this.panel_Indicator.Size = new System.Drawing.Size(168, 16);
		this.panel_Indicator.TabIndex = 2;
		// 
		// progressBar
		// 
		this.progressBar.Location = new System.Drawing.Point(-60, -2);
		this.progressBar.Name = "progressBar";
		this.progressBar.Size = new System.Drawing.Size(60, 16);
		this.progressBar.TabIndex = 0;
		this.progressBar.Value = 100;
		// 
		// timer
		// 
		this.timer.Interval = 250;
		this.timer.Tick += new System.EventHandler(this.timer_Tick);
		// 
		// WaitIndicatorForm
		// 
		this.ClientSize = new System.Drawing.Size(202, 58);
		this.ControlBox = false;
		this.Controls.Add(this.panel);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.Name = "WaitIndicatorForm";
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.panel.ResumeLayout(false);
		this.panel_Indicator.ResumeLayout(false);
		this.ResumeLayout(false);

	}
		#endregion
	}
}
