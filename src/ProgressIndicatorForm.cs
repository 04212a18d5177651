/*
 * Progress dialog driven from a worker thread: each public method marshals its update to the UI
 * thread with a synchronous Invoke into a matching private Do method that alone touches the
 * controls. initEvent is set once the window handle exists, and Begin blocks on it, so a worker
 * can start reporting while the dialog is still being shown. Only Begin waits, so it has to come
 * before the other updates. The Cancel button sets abortEvent, which the worker polls through
 * IsAborting; End closes the form and resets both events, so a later cycle starts unsignalled.
 */
using System;
using System.Drawing;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;


namespace Agilent.BELDEREX.GuiModels
{
	/// <summary>
	/// Summary description for ProgressIndicatorForm.
	/// </summary>
	public class ProgressIndicatorForm : AutoForm, IProgressIndicator
	{
		/// <summary>
		/// Manual reset, so once the handle exists every Begin passes until End resets it.
		/// </summary>
		private ManualResetEvent initEvent = new ManualResetEvent(false);
		/// <summary>
		/// Set only by the Cancel click, read without blocking by IsAborting, cleared by End.
		/// </summary>
		private ManualResetEvent abortEvent = new ManualResetEvent(false);


		public ProgressIndicatorForm()
		{
			InitializeComponent();
			// PerformStep advances by one until SetStep changes it.
			this.progressBar.Step = 1;
		}


		private delegate void BeginMethod(int minimum, int maximum);
		private delegate void SetRangeMethod(int minimum, int maximum);
		private delegate void SetValueMethod(int val);
		private delegate void SetStepMethod(int step);
		private delegate void PerformStepEventsMethod(string message);
		private delegate void SetMessageMethod(string message);
		private delegate void SetCancelVisibleMethod(bool visible);


		#region Class Methods/Properties


		/// <summary>
		/// Sets up the look of the form.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			FieldLabelTraits traits = new FieldLabelTraits();
			traits.ApplyTo(this.label); 
		
		}


		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			// Invoke from other threads can now succeed, so Begin is released here.
			this.initEvent.Set();
		}
					
		
		public void Begin(int minimum, int maximum)
		{
			// Blocks the caller until OnHandleCreated has run, e.g. while ShowDialog on the UI
			// thread is still creating the window.
			this.initEvent.WaitOne();			
			// Invoke waits for DoBegin, so the range is in place when Begin returns, and an
			// exception from the control is rethrown to the caller.
			this.Invoke(new BeginMethod(this.DoBegin), new object[]{minimum, maximum});
		}


		public void SetRange(int minimum, int maximum)
		{
			this.Invoke(new SetRangeMethod(this.DoSetRange), new object[]{minimum, maximum});
		}



		public void SetValue(int val)
		{
			this.Invoke(new SetValueMethod(this.DoSetValue), new object[]{val});
		}



		public void SetStep(int step)
		{
			this.Invoke(new SetStepMethod(this.DoSetStep), new object[]{step});
		}


		public void PerformStep()
		{
			this.Invoke(new MethodInvoker(this.DoPerformStep));
		}


		public void PerformStepEvents(string message)
		{
            // Processes pending messages on the calling thread's queue before the update is
            // marshalled.
            Application.DoEvents();
			this.Invoke(new PerformStepEventsMethod(this.DoPerformStepEvents), new object[]{message});			
		}
		
		
		public void SetMessage(string message)
		{
			this.Invoke(new SetMessageMethod(this.DoSetMessage), new object[]{message});
		}

				
		public void SetCancelVisible(bool visible)
		{
			this.Invoke(new SetCancelVisibleMethod(this.DoSetCancelVisible), new object[]{visible});
		}


		public void End()
		{
			this.Invoke(new MethodInvoker(this.DoEnd));
			// Resetting after the close makes the next Begin wait for a fresh handle and makes
			// IsAborting read false again.
			this.initEvent.Reset();
			this.abortEvent.Reset();						
		}



		/// <summary>
		/// Indicates if the user cancels the dialog.
		/// </summary>
		public bool IsAborting
		{
			// A zero timeout tests the event without blocking: true from the Cancel click until
			// End.
			get{ return this.abortEvent.WaitOne(0, false);}
		}
		#endregion Class Methods/Properties


		#region Private Methods
		private void DoBegin(int minimum, int maximum)
		{			
			this.DoBegin();
			// DoSetRange also sets Value to the minimum, so every Begin starts with an empty bar.
			this.DoSetRange(minimum, maximum);			
		}



		private void DoBegin()
		{
			// Re-enables Cancel, which the click handler disabled during an earlier cycle.
			this.button_Cancel.Enabled = true;			
			this.progressBar.Step = 1;
		}



		private void DoSetRange(int minimum, int maximum)
		{
			this.progressBar.Minimum = minimum;
			this.progressBar.Maximum = maximum;
			// Value is set last so the bar restarts empty; e.g. SetRange(0, 50) leaves Value at 0.
			this.progressBar.Value = minimum;
		}



		private void DoSetValue(int val)
		{
			// ProgressBar throws ArgumentOutOfRangeException for a value outside Minimum..Maximum,
			// and Invoke passes it back to the caller.
			this.progressBar.Value = val;
		}



		private void DoSetStep(int step)
		{
			this.progressBar.Step = step;		
		}


		private void DoPerformStep()
		{
			// Adds Step and stops at Maximum: with Value 9, Step 1 and Maximum 10 one call gives
			// 10 and the next leaves 10.
			this.progressBar.PerformStep();
		}



		private void DoPerformStepEvents(string message)
		{
			// Text and step change in a single marshalled call, so the label and the bar update
			// together.
			this.DoSetMessage(message);			
			this.DoPerformStep();		
		}
		


		private void DoSetMessage(string message)
		{
			this.label.Text = message;
		}

		private void DoSetCancelVisible(bool visible)
		{
			this.button_Cancel.Visible = visible;
		}


		private void DoEnd()
		{
			// Closing ends ShowDialog; a modal form is not disposed by Close, so it can be shown
			// again.
			this.Close();			
		}


		private void button_Cancel_Click(object sender, EventArgs e)
		{
			this.abortEvent.Set();
			// Disabled so repeated clicks do nothing until DoBegin enables it again.
			this.button_Cancel.Enabled = false;							
			// This text stays until the next SetMessage or PerformStepEvents overwrites it.
			this.label.Text = "Canceling...";			
		}
		#endregion Private Methods


		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
				// The wait handles hold operating-system resources and are released with the form.
				if( this.initEvent != null ) 
					this.initEvent.Close();
				if( this.abortEvent != null ) 
					this.abortEvent.Close();
			}
			base.Dispose( disposing );
		}
		#endregion Dispose


		#region Component Designer generated code
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label;
		private System.Windows.Forms.Button button_Cancel;
		private System.Windows.Forms.Panel panel;
		private System.Windows.Forms.ProgressBar progressBar;		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressIndicatorForm));
            this.panel = new System.Windows.Forms.Panel();
            this.label = new System.Windows.Forms.Label();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.Controls.Add(this.label);
            this.panel.Controls.Add(this.button_Cancel);
            this.panel.Controls.Add(this.progressBar);
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(340, 100);
            this.panel.TabIndex = 0;
            // 
            // label
            // 
            this.label.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label.Location = new System.Drawing.Point(24, 10);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(288, 18);
            this.label.TabIndex = 2;
            this.label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // button_Cancel
            // 
            this.button_Cancel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_Cancel.Location = new System.Drawing.Point(236, 70);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(84, 24);
            this.button_Cancel.TabIndex = 1;
            this.button_Cancel.Text = "Cancel";
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(20, 35);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(300, 30);
            this.progressBar.TabIndex = 0;
            // 
            // ProgressIndicatorForm
            // 
            this.AcceptButton = this.button_Cancel;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ClientSize = new System.Drawing.Size(340, 100);
            this.ControlBox = false;
            this.Controls.Add(this.panel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProgressIndicatorForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Processing...";
            this.panel.ResumeLayout(false);
            this.ResumeLayout(false);

		}


		/// <summary>
		/// Both explicit interface members forward to Form.ShowDialog so callers holding only
		/// IProgressIndicator can show the form modally.
		/// </summary>
		System.Windows.Forms.DialogResult IProgressIndicator.ShowDialog()
		{
			return base.ShowDialog();
		}


		System.Windows.Forms.DialogResult IProgressIndicator.ShowDialog(IWin32Window winHandle)
		{
			return base.ShowDialog(winHandle);
		}
		#endregion Component Designer generated code		
	}
}
