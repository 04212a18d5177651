/*
 * Panel that postpones its size-changed handling: each resize posts a call to the base handler
 * onto the control's message queue instead of running it straight away.
 */
using System;
using System.Windows.Forms;

namespace Agilent.BELDEREX.GuiModels
{



	/// <summary>
	/// Panel that defers its OnSizeChanged handling through BeginInvoke.
	/// </summary>
	public class PanelInvokeSizeChanged : Panel
	{
		public PanelInvokeSizeChanged()
		{
			InitializeComponent();
		}


		private delegate void OnSizeChangedDelegate(EventArgs e);
		public AutoScaleMode AutoScaleMode {get; set;}


		/// <summary>
		/// Public so the delegate can target it; it runs the base implementation directly and so
		/// bypasses the deferral in the override.
		/// </summary>
		public void MyOnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
		}



		protected override void OnSizeChanged(EventArgs e)
		{
            // make sure the handle exists before posting the call
            var handle = this.Handle;
			// BeginInvoke needs a window handle, which reading Handle above creates if missing;
			// the base handler, and the SizeChanged event it raises, then run later on the UI
			// thread after the current message finishes.
			this.BeginInvoke(new OnSizeChangedDelegate(this.MyOnSizeChanged), new object[] { e });
		}


		private System.ComponentModel.IContainer components;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}


		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}
	}
}
