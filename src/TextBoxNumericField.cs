using System;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.BELDEREX.GuiModels
{
	/// <summary>
	/// Text box for a numeric value with a keypad button, driven by its NumericTextFieldCoordinator.
	/// </summary>
	public class TextBoxNumericField : TextBoxField, ITextFieldWithKeypad, ITextField
	{
		/// <summary>
		/// Runs in place of the text box's own paste.
		/// </summary>
		public delegate void PasteMethod();

		// required
		private System.ComponentModel.IContainer components = null;
		protected System.Windows.Forms.Panel panel;
		protected System.Windows.Forms.Button keypadButton;

		private NumericTextFieldCoordinator coordinator;
		private EventHandler onButtonClicked;
		private PasteMethod pasteProcess;
		private bool toggled;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				coordinator.Dispose();
			}
			base.Dispose( disposing );
		}

		#region WindowsFormsDesigner
		private void InitializeComponent()
		{
			this.panel = new System.Windows.Forms.Panel();
			this.keypadButton = new System.Windows.Forms.Button();
			this.panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// textBox
			// 
			this.textBox.Anchor=((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Bottom)|System.Windows.Forms.AnchorStyles.Left)|System.Windows.Forms.AnchorStyles.Right));
			this.textBox.Dock=System.Windows.Forms.DockStyle.None;
			this.textBox.Font=new System.Drawing.Font("Tahoma", 9F);
			this.textBox.Size=new System.Drawing.Size(103, 22);
			// 
			// panel
			// 
			this.panel.Controls.Add(this.keypadButton);
			this.panel.Dock=System.Windows.Forms.DockStyle.Right;
			this.panel.Location=new System.Drawing.Point(101, 0);
			this.panel.Name="panel";
			this.panel.Size=new System.Drawing.Size(19, 24);
			this.panel.TabIndex=1;
			this.panel.Paint+=new System.Windows.Forms.PaintEventHandler(this.panel_Paint);
			// 
			// keypadButton
			// 
			this.keypadButton.BackColor=System.Drawing.SystemColors.Control;
			this.keypadButton.ImageAlign=System.Drawing.ContentAlignment.BottomRight;
			this.keypadButton.Location=new System.Drawing.Point(1, 2);
			this.keypadButton.Name="keypadButton";
			this.keypadButton.Size=new System.Drawing.Size(16, 18);
			this.keypadButton.TabIndex=1;
			this.keypadButton.TabStop=false;
			this.keypadButton.UseVisualStyleBackColor=false;
			this.keypadButton.Click+=new System.EventHandler(this.keypadButton_Click);
			// 
			// TextBoxNumericField
			// 
			this.Controls.Add(this.panel);
			this.Name="TextBoxNumericField";
			this.Size=new System.Drawing.Size(120, 24);
			this.Controls.SetChildIndex(this.panel, 0);
			this.Controls.SetChildIndex(this.textBox, 0);
			this.panel.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Construct an instance.
		/// </summary>
		public TextBoxNumericField() : base()
		{
			// ビルトイン
			InitializeComponent();
			this.Controls.SetChildIndex(panel, 0);

			// The traits image is set here, so a subclass's designer code can replace it.
			NumericFieldTraits TraitInstance=new NumericFieldTraits();
			keypadButton.Image=TraitInstance.Image;
			keypadButton.ImageAlign=TraitInstance.ImageAlign;

			// アプリケーション固有
			onButtonClicked=new EventHandler(TextFieldBase.Fallback);
			coordinator=new NumericTextFieldCoordinator(this);
		}

		/// <summary>
		/// Handler for the keypad button.
		/// </summary>
		public event System.EventHandler ButtonClick
		{
			add
			{
				onButtonClicked+=value;
			}
			remove
			{
				onButtonClicked-=value;
			}
		}

		/// <summary>
		/// Coordinator interface for the external class.
		/// </summary>
		public INumericTextFieldCoordinator Coordinator
		{
			get
			{
				return coordinator;
			}
		}

		/// <summary>
		/// When set, Paste runs it instead of pasting into the text box.
		/// </summary>
		public PasteMethod PasteProcess
		{
			get
			{
				return pasteProcess;
			}
			set
			{
				pasteProcess=value;
			}
		}

		/// <summary>
		/// While on, the keypad button is enabled only while the field holds the focus.
		/// </summary>
		public bool ToggledNumericKeyPadButton
		{
			get
			{
				return GetToggled();
			}
			set
			{
				SetToggled(value);
			}
		}

		/// <summary>
		/// テキストフィールドへの入力可否
		/// </summary>
		public override bool ReadOnly
		{
			get
			{
				return base.ReadOnly;
			}
			set
			{
				// A read-only field cannot be tabbed into and cannot open the keypad.
				base.ReadOnly=value;
				textBox.TabStop=!value;
				AdjustKeypadButton(ContainsFocus);
			}
		}

		public override void Paste()
		{
			if( pasteProcess!=null )
			{
				pasteProcess();
			}
			else
			{
				base.Paste();
			}
		}

		/// <summary>
		/// Stops validating the text when the focus leaves it; ValidatingEvent then validates on
		/// demand.
		/// </summary>
		public void UnValidatingEvent()
		{
			textBox.Validating-=new System.ComponentModel.CancelEventHandler(textBox_Validating);
		}

		/// <summary>
		/// Validates the text now, as leaving the text box would.
		/// </summary>
		public void ValidatingEvent()
		{
			textBox_Validating(textBox, new System.ComponentModel.CancelEventArgs());
		}

		/// <summary>
		/// Starts the coordinator's focus event sequence afresh.
		/// </summary>
		public void EventSeqClear()
		{
			coordinator.EventSeqClear();
		}

		protected virtual bool GetToggled()
		{
			return toggled;
		}

		protected virtual void SetToggled( bool enabled )
		{
			toggled=enabled;
			AdjustKeypadButton(ContainsFocus);
		}

		protected override void textBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Validation is skipped when the keypad button takes focus, and when the field is
			// read-only.
			if( !keypadButton.Focused && !ReadOnly )
			{
				base.textBox_Validating(sender, e);
			}
		}

		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);
			AdjustKeypadButton(true);
		}

		protected override void OnLeave(EventArgs e)
		{
			base.OnLeave(e);
			AdjustKeypadButton(false);
		}

		/// <summary>
		/// Paint for panel.
		/// </summary>
		protected virtual void panel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			DrawButtonBevel(e.Graphics);
		}

		private void AdjustKeypadButton(bool focused)
		{
			keypadButton.Enabled=!ReadOnly && (focused || !GetToggled());
		}

		private void keypadButton_Click(object sender, System.EventArgs e)
		{
			onButtonClicked(this, e);
		}
	}
}
