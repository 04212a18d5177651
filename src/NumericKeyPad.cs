using System;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.BELDEREX.GuiModels
{
	/// <summary>
	/// On-screen keypad that types into its ParentField, with a soft-key panel for the candidates.
	/// The text goes into the field as it is typed. Enter (or a candidate) closes the keypad with
	/// EnterPressed set; closing it otherwise puts the field's text back.
	/// </summary>
	public class NumericKeyPad : System.Windows.Forms.Form
	{
		/// <summary>
		/// A key: KeyCode is the text it types, or a key name in SendKeys notation.
		/// </summary>
		public class ClickButton : System.Windows.Forms.Button
		{
			private string keyCode;

			public string KeyCode
			{
				get { return keyCode; }
				set { keyCode = value; }
			}
		}

		private const int KeyWidth = 40;
		private const int KeyHeight = 32;
		private const int Columns = 5;

		/// <summary>
		/// The keys row by row; the last key of a short row takes the rest of its row.
		/// </summary>
		private static readonly string[][] layout = {
			new string[] { "7", "8", "9", "{BS}", "{ESC}" },
			new string[] { "4", "5", "6", "G", "M" },
			new string[] { "1", "2", "3", "k", "m" },
			new string[] { "0", ".", "-", "u", "n" },
			new string[] { "{HOME}", "{LEFT}", "{RIGHT}", "{END}", "p" },
			new string[] { " ", "{ENTER}" },
		};

		private System.ComponentModel.IContainer components = null;
		private SoftKeyPanel softKeyPanel;
		private ITextFieldWithKeypad parentField;
		private bool enterPressed;
		private string originalText;

		public NumericKeyPad()
		{
			InitializeComponent();

			for (int row = 0; row < layout.Length; row++)
			{
				for (int column = 0; column < layout[row].Length; column++)
				{
					int span = (column == layout[row].Length - 1) ? Columns - column : 1;
					AddKey(layout[row][column], new Rectangle(this.softKeyPanel.Width + column * KeyWidth, row * KeyHeight, span * KeyWidth, KeyHeight));
				}
			}

			this.softKeyPanel.SetNumericKeyPadSize();
			this.softKeyPanel.ItemSelected += new EventHandler(this.softKeyPanel_ItemSelected);
		}

		#region Public Properties
		/// <summary>
		/// The field the keys type into.
		/// </summary>
		public ITextFieldWithKeypad ParentField
		{
			get { return parentField; }
			set { parentField = value; }
		}

		/// <summary>
		/// The soft-key panel that shows the caller's candidates.
		/// </summary>
		public IItemizer Itemizer
		{
			get { return softKeyPanel; }
		}

		/// <summary>
		/// True when the keypad was last closed with Enter.
		/// </summary>
		public bool EnterPressed
		{
			get { return enterPressed; }
		}
		#endregion

		private void AddKey(string keyCode, Rectangle bounds)
		{
			Image face, pressed;
			bool generic = false;
			switch (keyCode)
			{
				case "{ENTER}":	face = Properties.Resources.NumericKeyPadEnterDefault;	pressed = Properties.Resources.NumericKeyPadEnterPressed;	break;
				case "{ESC}":	face = Properties.Resources.NumericKeyPadCloseDefault;	pressed = Properties.Resources.NumericKeyPadClosePressed;	break;
				case "{HOME}":	face = Properties.Resources.NumericKeyPadHomeDefault;	pressed = Properties.Resources.NumericKeyPadHomePressed;	break;
				case "{END}":	face = Properties.Resources.NumericKeyPadEndDefault;	pressed = Properties.Resources.NumericKeyPadEndPressed;		break;
				case "{LEFT}":	face = Properties.Resources.NumericKeyPadLeftDefault;	pressed = Properties.Resources.NumericKeyPadLeftPressed;	break;
				case "{RIGHT}":	face = Properties.Resources.NumericKeyPadRightDefault;	pressed = Properties.Resources.NumericKeyPadRightPressed;	break;
				case " ":		face = Properties.Resources.NumericKeyPadSpaceDefault;	pressed = Properties.Resources.NumericKeyPadSpacePressed;	break;
				default:		face = Properties.Resources.NumericKeyPadGenericDefault;	pressed = Properties.Resources.NumericKeyPadGenericPressed;	generic = true;	break;
			}

			ClickButton key = new ClickButton();
			key.KeyCode = keyCode;
			// Only the generic face carries no legend of its own.
			key.Text = generic ? keyCode.Trim('{', '}') : string.Empty;
			key.Bounds = bounds;
			key.BackgroundImage = face;
			key.BackgroundImageLayout = ImageLayout.Stretch;
			key.TabStop = false;
			key.MouseDown += delegate { key.BackgroundImage = pressed; };
			key.MouseUp += delegate { key.BackgroundImage = face; };
			key.Click += new EventHandler(this.key_Click);
			this.Controls.Add(key);
		}

		/// <summary>
		/// The text box inside the field, where the keys edit at the cursor.
		/// </summary>
		private static TextBoxBase FindTextBox(Control control)
		{
			TextBoxBase box = control as TextBoxBase;
			foreach (Control child in control.Controls)
			{
				if (box != null)
				{
					break;
				}
				box = FindTextBox(child);
			}
			return box;
		}

		private void key_Click(object sender, EventArgs e)
		{
			string keyCode = ((ClickButton)sender).KeyCode;
			TextBoxBase box = FindTextBox(parentField.Control);

			switch (keyCode)
			{
				case "{ENTER}":
					enterPressed = true;
					this.Close();
					break;
				case "{ESC}":
					this.Close();
					break;
				case "{HOME}":
					parentField.MoveCursol(-parentField.Text.Length);
					break;
				case "{END}":
					parentField.MoveCursol(parentField.Text.Length);
					break;
				case "{LEFT}":
					parentField.MoveCursol(-1);
					break;
				case "{RIGHT}":
					parentField.MoveCursol(1);
					break;
				case "{BS}":
					if (box.SelectionLength == 0 && box.SelectionStart > 0)
					{
						box.Select(box.SelectionStart - 1, 1);
					}
					box.SelectedText = string.Empty;
					break;
				default:
					box.SelectedText = keyCode;
					break;
			}
		}

		private void softKeyPanel_ItemSelected(object sender, EventArgs e)
		{
			object[] selected = softKeyPanel.SelectedItems;
			if (selected != null && selected.Length > 0 && selected[0].ToString().Length > 0)
			{
				parentField.Text = selected[0].ToString();
				enterPressed = true;
				this.Close();
			}
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);

			if (this.Visible)
			{
				// The whole text is selected, so the first key replaces it.
				enterPressed = false;
				originalText = parentField.Text;
				FindTextBox(parentField.Control).SelectAll();
			}
			else if (!enterPressed && originalText != null)
			{
				parentField.Text = originalText;
				originalText = null;
			}
		}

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

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.softKeyPanel = new Agilent.BELDEREX.GuiModels.SoftKeyPanel();
			this.SuspendLayout();
			// 
			// softKeyPanel
			// 
			this.softKeyPanel.Location = new System.Drawing.Point(0, 0);
			this.softKeyPanel.Name = "softKeyPanel";
			this.softKeyPanel.Size = new System.Drawing.Size(64, 192);
			this.softKeyPanel.TabIndex = 0;
			this.softKeyPanel.TabStop = false;
			// 
			// NumericKeyPad
			// 
			this.Controls.Add(this.softKeyPanel);
			this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.ClientSize = new System.Drawing.Size(264, 192);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NumericKeyPad";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
		#endregion
	}
}
