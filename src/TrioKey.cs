/*
 * A small key control that draws three labels over a child button filling its whole area. The main
 * label goes at the bottom, and the blue and green labels go in the top corners. Clicks on the
 * button are re-raised through the control's own Click event. The three key code properties only
 * hold strings alongside the labels.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

namespace Agilent.BELDEREX.GuiModels
{
	public class TrioKey : System.Windows.Forms.UserControl
	{
		private string		strMain;
		private string		keyMain;
		private string		strBlue;
		private string		keyBlue;
		private string		strGreen;
		private string		keyGreen;
		private EventHandler	onClick;
		private System.ComponentModel.Container components;
        private NumericKeyPad.ClickButton button;

		public TrioKey()
		{
			InitializeComponent();
		}

        /// <summary>
        /// Each label is laid out against the full client rectangle and placed only by its
        /// alignment pair. The blue and green labels share one bold font.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pea)
        {
            Graphics		g = pea.Graphics;

            g.Clear(SystemColors.Control);

            // The fonts, formats and brushes made here are created on every paint and disposed at
            // its end.
            Font			mainFont = new Font("Tahoma",9);
            StringFormat	mainFormat = new StringFormat();

            mainFormat.Alignment	= StringAlignment.Center;
            mainFormat.LineAlignment= StringAlignment.Far;
            g.DrawString(strMain,mainFont,SystemBrushes.ControlText,this.ClientRectangle,mainFormat);

            Font			boldFont = new Font("Tahoma",9,FontStyle.Bold);
            StringFormat	blueFormat = new StringFormat();

            blueFormat.Alignment	= StringAlignment.Near;
            blueFormat.LineAlignment= StringAlignment.Near;
            SolidBrush		blueBrush = new SolidBrush(Color.DeepSkyBlue);
            g.DrawString(strBlue,boldFont,blueBrush,this.ClientRectangle,blueFormat);

            StringFormat	greenFormat = new StringFormat();

            greenFormat.Alignment	= StringAlignment.Far;
            greenFormat.LineAlignment= StringAlignment.Near;
            SolidBrush		greenBrush = new SolidBrush(Color.Green);
            g.DrawString(strGreen,boldFont,greenBrush,this.ClientRectangle,greenFormat);

            mainFont.Dispose(); mainFormat.Dispose(); boldFont.Dispose(); blueFormat.Dispose(); blueBrush.Dispose(); greenFormat.Dispose(); greenBrush.Dispose();
        }

		/// <summary>
		/// Replaces the inherited Click with its own delegate field. Each accessor reads the
		/// current delegate and builds the combined or reduced one. It stores the result with
		/// CompareExchange only if the field still holds what was read, and if another thread
		/// changed the field meanwhile, the loop retries, so no concurrent subscribe or unsubscribe
		/// is lost.
		/// </summary>
		public event System.EventHandler Click
		{
			add
			{
				EventHandler	click,latest;
				do
				{
					click = onClick;
					latest = (EventHandler)Delegate.Combine(click,value);
				}
				while (click != Interlocked.CompareExchange(ref onClick,latest,click));
				
			}
			remove
			{
				EventHandler	click,latest;
				do
				{
					click = onClick;
					latest = (EventHandler)Delegate.Remove(click,value);
				}
				while (click != Interlocked.CompareExchange(ref onClick,latest,click));
			}
		}

		/// <summary>
		/// Re-raised with this control, not the inner button, as the sender. With no subscribers
		/// the click is dropped.
		/// </summary>
		private void button_Click(object sender,EventArgs e)
		{
			if (onClick != null)
			{
				onClick(this,e);
			}
		}

		public string MainString
		{
			get
			{
				return strMain;
			}
			set
			{
				strMain = value;
			}
		}
		
		/// <summary>
		/// Stored and returned as given, with no check or conversion. The same holds for the blue
		/// and green key codes.
		/// </summary>
		public string MainKeyCode
		{
			get
			{
				return keyMain;
			}
			set
			{
				keyMain = value;
			}
		}

		public string BlueString
		{
			get
			{
				return strBlue;
			}
			set
			{
				strBlue = value;
			}
		}
		
		public string BlueKeyCode
		{
			get
			{
				return keyBlue;
			}
			set
			{
				keyBlue = value;
			}
		}

		public string GreenString
		{
			get
			{
				return strGreen;
			}
			set
			{
				strGreen = value;
			}
		}
		
		public string GreenKeyCode
		{
			get
			{
				return keyGreen;
			}
			set
			{
				keyGreen = value;
			}
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// The button is docked to fill and is sized like the control (40 by 32), so it receives
        /// clicks over the whole surface.
        /// </summary>
        private void InitializeComponent()
		{
			this.button = new NumericKeyPad.ClickButton();
			this.SuspendLayout();
			// 
			// button
			// 
            this.button.BackColor = System.Drawing.Color.Transparent;
			this.button.Dock = System.Windows.Forms.DockStyle.Fill;
			this.button.KeyCode = null;
			this.button.Location = new System.Drawing.Point(0, 0);
			this.button.Name = "button";
			this.button.Size = new System.Drawing.Size(40, 32);
			this.button.TabIndex = 0;
            this.button.UseVisualStyleBackColor = false;
			this.button.Click += new System.EventHandler(this.button_Click);
			// 
			// TrioKey
			// 
			this.Controls.Add(this.button);
			this.Name = "TrioKey";
			this.Size = new System.Drawing.Size(40, 32);
			this.ResumeLayout(false);

		}
	}
}
