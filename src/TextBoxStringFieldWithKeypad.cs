/*
 * Shows an editable string text box with a keypad button on its right that raises ButtonClick for
 * outside code. The click delegate is seeded with TextFieldBase.Fallback, so raising it never hits
 * a null delegate. ReadOnly and Enabled keep the button usable only when the field accepts input.
 * GotFocus re-applies that rule, and validation is skipped while the button is focused or the
 * field is read-only. A coordinator is built around this field and exposed through Coordinator.
 * OnLoad takes the button image and alignment from NumericFieldTraits.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.BELDEREX.GuiModels
{
	/// <summary>
	/// Quarry control with OSK button for string value.
	/// OSK button is to popup OSK(On screen keyborad) window.
	/// Button and tags are separated.
	/// </summary>
	public class TextBoxStringFieldWithKeypad : TextBoxField, ITextFieldWithKeypad, ITextField
	{
		// required
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Panel panel;
		private System.Windows.Forms.Button keypadButton;

		private StringTextFieldWithKeypadCoordinator coordinator;
		/// <summary>
		/// Starts with Fallback in it from the constructor, so keypadButton_Click can invoke it
		/// directly; subscribers are added alongside Fallback, which cannot be removed through
		/// ButtonClick.
		/// </summary>
		private EventHandler onButtonClicked;


		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null)
			{
				components.Dispose();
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
			// TextBoxStringFieldWithKeypad
			// 
			this.Controls.Add(this.panel);
			this.Name="TextBoxStringFieldWithKeypad";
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
		public TextBoxStringFieldWithKeypad() : base()
		{
			// ビルトイン
			InitializeComponent();
			// Puts the panel back in front after InitializeComponent left the text box at index 0.
			this.Controls.SetChildIndex(panel, 0);

			// アプリケーション固有
			onButtonClicked=new EventHandler(TextFieldBase.Fallback);
			// Fallback is seeded before the coordinator is created, so the click delegate is never
			// null once construction finishes.
			coordinator=new StringTextFieldWithKeypadCoordinator(this);
		}

		/// <summary>
		/// Handler for button click.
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
		public IStringTextFieldWithKeypadCoordinator Coordinator
		{
			get
			{
				return coordinator;
			}
		}

		/// <summary>
		/// UIの使用可/不可を設定する
		/// テキストフィールド/ボタン
		/// </summary>
		public bool Enabled
		{
			get
			{
				return this.textBox.Enabled;
			}
			set
			{
				textBox.Enabled=value;
				// The button is enabled only when both conditions hold, for example Enabled=true
				// on a field reporting ReadOnly leaves the button disabled.
				keypadButton.Enabled=value && !this.ReadOnly;
			}
		}
		
		/// <summary>
		/// テキストフィールドへの入力可否
		/// </summary>
		public override bool ReadOnly
		{
			set
			{
				// Only the setter is overridden, so reading ReadOnly uses the base getter; the
				// button state follows the new value here without consulting Enabled.
				textBox.ReadOnly=value;
				textBox.TabStop=!value;
				keypadButton.Enabled=!value;
			}
		}

		/// <summary>
		/// Handle wheeling over the text box.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected override void textBox_MouseWheeling(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			base.textBox_MouseWheeling(this, e);
			// A forward wheel step, or a zero delta, moves the caret left one position; a backward
			// step moves it right.
			if( e.Delta >= 0 )
			{
				MoveCursol(-1);
			}
			else
			{
				MoveCursol(1);
			}
		}

		/// <summary>
		/// Paint for panel.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void panel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			DrawButtonBevel(e.Graphics);
		}

		/// <summary>
		/// OSK button handler.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void keypadButton_Click(object sender, System.EventArgs e)
		{
			// No null check is needed because the delegate always holds at least Fallback.
			onButtonClicked(this, e);
		}

		protected override void textBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Skips base validation when focus has gone to the keypad button or the text cannot be
			// edited.
			if( !keypadButton.Focused && !ReadOnly )
			{
				base.textBox_Validating(sender, e);
			}
		}

		protected override void textBox_GotFocus(object sender, System.EventArgs e)
		{
			base.textBox_GotFocus(this, e);
			// Re-derives the button state on each focus gain, in case ReadOnly was changed through
			// a path other than this class's setter.
			keypadButton.Enabled=!ReadOnly;
		}

		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad (e);

			// To reflect customized traits
			NumericFieldTraits TraitInstance=new NumericFieldTraits();
			// Applied at load, overriding the designer's BottomRight alignment.
			keypadButton.Image=TraitInstance.Image;
			keypadButton.ImageAlign=TraitInstance.ImageAlign;			
		}

		/// <summary>
		/// Visibility of this field.
		/// </summary>
		bool ITextField.Visible
		{
			get
			{
				return this.Visible;
			}
		}

		/// <summary>
		/// Form which holds this field.
		/// </summary>
		System.Windows.Forms.Form ITextField.ParentForm
		{
			get
			{
				return this.ParentForm;
			}
		}
	}
}
