/*
 * Shows a read-only text box with a button that raises ButtonClicked, so outside code can open a
 * multi-selection dialog. Typing is not possible: the designer marks the text box read-only, and
 * the ReadOnly override discards every assignment. A coordinator is built around this field in the
 * constructor, exposed through Coordinator and disposed with the control. Enabled switches the
 * text box and the button together. The mouse wheel and MoveCursol move the caret within the text,
 * one step per wheel notch. Validation is skipped while the button holds focus.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Agilent.BELDEREX.GuiModels
{
	/// <summary>
	/// Field to invoke multi-selection dialog of descriptors, in a form of text box with multi-select button.
	/// </summary>
	public class TextBoxDescriptorSetField : TextBoxField, IDescriptorSetTextField, ITextField
	{
		// required
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Panel panel;
		private System.Windows.Forms.Button multiSelectButton;
	
		protected DescriptorSetTextFieldCoordinator coordinator;
		/// <summary>
		/// No handler is added in the constructor, so this stays null until a subscriber adds one;
		/// multiSelectButton_Click checks for that.
		/// </summary>
		protected EventHandler onButtonClick;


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
			this.multiSelectButton = new System.Windows.Forms.Button();
			this.panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// textBox
			// 
			this.textBox.Anchor=((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Bottom)|System.Windows.Forms.AnchorStyles.Left)|System.Windows.Forms.AnchorStyles.Right));
			this.textBox.Dock=System.Windows.Forms.DockStyle.None;
			this.textBox.Font=new System.Drawing.Font("Tahoma", 9F);
			this.textBox.ReadOnly=true;
			this.textBox.Size=new System.Drawing.Size(103, 22);
			this.textBox.TabStop=false;
			// 
			// panel
			// 
			this.panel.Controls.Add(this.multiSelectButton);
			this.panel.Dock=System.Windows.Forms.DockStyle.Right;
			this.panel.Location=new System.Drawing.Point(101, 0);
			this.panel.Name="panel";
			this.panel.Size=new System.Drawing.Size(19, 24);
			this.panel.TabIndex=2;
			this.panel.Paint+=new System.Windows.Forms.PaintEventHandler(this.panel_Paint);
			// 
			// multiSelectButton
			// 
			this.multiSelectButton.BackColor=System.Drawing.SystemColors.Control;
			this.multiSelectButton.Location=new System.Drawing.Point(1, 2);
			this.multiSelectButton.Name="multiSelectButton";
			this.multiSelectButton.Size=new System.Drawing.Size(16, 18);
			this.multiSelectButton.TabIndex=0;
			this.multiSelectButton.TabStop=false;
			this.multiSelectButton.UseVisualStyleBackColor=false;
			this.multiSelectButton.Click+=new System.EventHandler(this.multiSelectButton_Click);
			// 
			// TextBoxDescriptorSetField
			// 
			this.Controls.Add(this.panel);
			this.Name="TextBoxDescriptorSetField";
			this.ReadOnly=true;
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
		public TextBoxDescriptorSetField() : base()
		{
			// ビルトイン
			InitializeComponent();
			// InitializeComponent ended with the text box at index 0; this puts the panel back in
			// front of it.
			this.Controls.SetChildIndex(panel, 0);

			// アプリケーション固有
			coordinator=new DescriptorSetTextFieldCoordinator(this);
		}

		/// <summary>
		/// Handler for button clicked.
		/// </summary>
		public event System.EventHandler ButtonClicked
		{
			add
			{
				onButtonClick+=value;					
			}
			remove
			{
				onButtonClick-=value;			
			}
		}

		/// <summary>
		/// Coordinator interface for the external class.
		/// </summary>
		public IDescriptorSetFieldCoordinator Coordinator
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
				// The text box and the button change together, but the getter reads back only the
				// text box state.
				textBox.Enabled=value;
				multiSelectButton.Enabled=value;
			}
		}

		/// <summary>
		/// テキストフィールドへの入力可否
		/// </summary>
		public override bool ReadOnly
		{
			// Every assignment is discarded, so the text box keeps the read-only state set in
			// InitializeComponent, and base code that assigns ReadOnly has no effect here.
			set
			{
			}
		}

		/// <summary>
		/// Textboxのカーソル（サブ選択始点）を指定数(step)移動する
		/// 負値指定で左へ移動。
		/// 移動は"Min/Max"の境界に(各々左右に)留められる
		/// </summary>
		/// <param name="step">移動ステップ</param>
		public override void MoveCursol( int step )
		{
			// Clear any previous selection
			textBox.SelectionLength=0;

			// The caret is clamped to the range 0 to Text.Length: with text "abc" and the caret at
			// 2, a step of 5 gives 7 > 3, so the caret stops at 3, and a step of -4 gives -2 < 0,
			// so it stops at 0.
			if( step >= 0 )
			{
				// move the cursol right
				if( textBox.SelectionStart+step > textBox.Text.Length )
				{
					textBox.SelectionStart=textBox.Text.Length;
				}
				else
				{
					textBox.SelectionStart+=step;
				}
			}
			else
			{
				// move the cursol left
				if( textBox.SelectionStart+step < 0 )
				{
					textBox.SelectionStart=0;
				}
				else
				{
					textBox.SelectionStart+=step;
				}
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
			// A forward wheel step, or a zero delta, moves the caret left by one; a backward step
			// moves it right by one.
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

		private void multiSelectButton_Click(object sender, System.EventArgs e)
		{
			// Without this check a click with no subscribers would throw, because the delegate
			// starts out null.
			if( onButtonClick!=null )
			{
				onButtonClick(this, e);
			}
		}

		protected override void textBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Base validation runs only when focus has not moved to the multi-select button, so
			// pressing the button does not validate the text first.
			if( !multiSelectButton.Focused )
			{
				base.textBox_Validating(sender, e);
			}
		}

		protected override void textBox_GotFocus(object sender, System.EventArgs e)
		{
			// Forwards the event with this control as the sender instead of the inner text box.
			base.textBox_GotFocus(this, e);
		}

		/// <summary>
		/// Visibility of this field.
		/// </summary>
		bool ITextField.Visible
		{
			get
			{
				// The explicit ITextField implementation reports the control's own visibility.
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
