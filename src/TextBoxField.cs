using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Agilent.BELDEREX.GuiModels
{
	/// <summary>
	/// A text field on a single TextBox; the base of the text box fields, as ComboBoxField is of
	/// the combo box ones. Subclasses lay out textBox in their designer code.
	/// </summary>
	public class TextBoxField : TextFieldBase, IEditMenu
	{
		private System.ComponentModel.IContainer components = null;
		protected System.Windows.Forms.TextBox textBox;

		public TextBoxField()
		{
			InitializeComponent();

			// The traits are applied here rather than on load, so a font given by SetFont stays.
			TextFieldTraits traits = new TextFieldTraits();
			traits.ApplyTo(this.textBox);

			// Enter and Leave rather than GotFocus and LostFocus: a modal keypad takes the window
			// focus without the field being left, and must not be hidden by it.
			this.textBox.Enter			+= new EventHandler(this.textBox_GotFocus);
			this.textBox.Leave			+= new EventHandler(this.textBox_Leave);
			this.textBox.Validating		+= new CancelEventHandler(this.textBox_Validating);
			this.textBox.MouseWheel		+= new MouseEventHandler(this.textBox_MouseWheeling);
			this.textBox.KeyDown		+= new KeyEventHandler(this.textBox_KeyDown);
			this.textBox.KeyPress		+= new KeyPressEventHandler(this.textBox_KeyPress);
			this.textBox.TextChanged	+= new EventHandler(this.textBox_TextChanged);
		}

		/// <summary>
		/// Draws the sunken bevel round a field's button panel: dark on the top two rows, window
		/// colour on the bottom row and on the right edge at x = 18, inside the 19-pixel panel.
		/// </summary>
		protected static void DrawButtonBevel(Graphics graphics)
		{
			using(Pen pen=new Pen(SystemColors.ControlDark))
			{
				graphics.DrawLine(pen, 0, 0, 17, 0);
				pen.Color=SystemColors.ControlDarkDark;
				graphics.DrawLine(pen, 0, 1, 16, 1);
				pen.Color=SystemColors.Window;
				graphics.DrawLine(pen, 0, 21, 17, 21);
				graphics.DrawLine(pen, 18, 0, 18, 21);
			}
		}

		#region Public Properties
		public override string Text
		{
			get
			{
				return this.textBox.Text;
			}
		}

		public override bool ReadOnly
		{
			get
			{
				return this.textBox.ReadOnly;
			}
			set
			{
				this.textBox.ReadOnly = value;
			}
		}

		public override bool Focused
		{
			get
			{
				return this.textBox.Focused;
			}
		}

		public void SetFont(Font font)
		{
			this.textBox.Font = font;
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Applies the text: FocusNext moves the focus on, which validates it; Stay raises Applied.
		/// </summary>
		public override void ValidateValue()
		{
			if (this.ApplyBehavior == TextFieldApplyBehavior.Stay)
			{
				onApplied(this, EventArgs.Empty);
			}
			else if (this.Focused)
			{
				this.FocusNext();
			}
		}

		/// <summary>
		/// Moves the cursor by step characters, held between the ends of the text.
		/// </summary>
		public override void MoveCursol(int step)
		{
			this.textBox.SelectionLength = 0;
			this.textBox.SelectionStart = Math.Max(0, Math.Min(this.textBox.Text.Length, this.textBox.SelectionStart + step));
		}

		public override void Cut()
		{
			this.textBox.Cut();
		}

		public override void Copy()
		{
			this.textBox.Copy();
		}

		public override void Paste()
		{
			this.textBox.Paste();
		}

		public override void Clear()
		{
			this.textBox.Clear();
		}

		public override void SelectAll()
		{
			this.textBox.SelectAll();
		}
		#endregion

		#region Implementation of TextFieldBase
		protected override void SetText(string text)
		{
			this.textBox.Text = text;
		}

		protected override void SetHighlight()
		{
			this.textBox.SelectAll();
		}

		protected override bool FocusField()
		{
			return this.textBox.Focus();
		}
		#endregion

		/// <summary>
		/// Moves the focus on as the Tab key does, without a typed key: Mono's SendKeys moves no
		/// focus.
		/// </summary>
		private void FocusNext()
		{
			if (this.TopLevelControl != null)
			{
				this.TopLevelControl.SelectNextControl(this.textBox, true, true, true, true);
			}
		}

		#region Event Handling
		protected virtual void textBox_GotFocus(object sender, EventArgs e)
		{
			onFocusEntered(this, e);
		}

		private void textBox_Leave(object sender, EventArgs e)
		{
			onFocusLeft(this, e);
		}

		/// <summary>
		/// Hands the same arguments on, so a handler's Cancel keeps the focus in the box.
		/// </summary>
		protected virtual void textBox_Validating(object sender, CancelEventArgs e)
		{
			onValueValidating(this, e);
		}

		protected virtual void textBox_MouseWheeling(object sender, MouseEventArgs e)
		{
			onMouseWheeling(this, e);
		}

		private void textBox_KeyDown(object sender, KeyEventArgs e)
		{
			onKeyDown(this, e);
		}

		private void textBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			onKeyPress(this, e);

			// Return applies the text, unless a handler has taken the key.
			if (!e.Handled && e.KeyChar == (char) Keys.Return)
			{
				e.Handled = true;
				this.ValidateValue();
			}
		}

		private void textBox_TextChanged(object sender, EventArgs e)
		{
			onTextChanged(this, e);
		}
		#endregion

		#region IEditMenu
		void IEditMenu.Delete()
		{
			this.textBox.SelectedText = "";
		}

		public void DeleteAll()
		{
			this.Clear();
		}

		void IEditMenu.Select()
		{
		}

		public void UnSelectAll()
		{
			this.textBox.SelectionLength = 0;
		}

		public void Rename()
		{
		}

		public void Extended()
		{
		}

		public void RemarkFlag()
		{
		}
		#endregion

		#region 使用されているリソースに後処理を実行します。
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Visual Studio Custome Code Segment
		private void InitializeComponent()
		{
			this.textBox = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// textBox
			// 
			this.textBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBox.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.textBox.Location = new System.Drawing.Point(0, 0);
			this.textBox.Name = "textBox";
			this.textBox.Size = new System.Drawing.Size(120, 22);
			this.textBox.TabIndex = 0;
			// 
			// TextBoxField
			// 
			this.Controls.Add(this.textBox);
			this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "TextBoxField";
			this.Size = new System.Drawing.Size(120, 22);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
