/*
 * Shows a vector value as text between a grid button on the left and a keypad button on the right,
 * with a context menu holding a candidate submenu plus Cut, Copy and Paste. The field owns a
 * TextNumericGrid, exposed as Grid and disposed with the control. Four inputs decide which parts
 * accept use: the text box's enabled state, readOnly, gridOnly and gridEditable. Each setter for
 * them stores its value and then calls AdjustUIState, which alone sets the text box's ReadOnly and
 * TabStop and both buttons' Enabled. Button clicks are raised through private events that are
 * seeded with TextFieldBase.Fallback.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.BELDEREX.GuiModels
{
	public class TextBoxVectorField : TextBoxField, ITextFieldWithKeypad, ITextField
	{
		private System.ComponentModel.Container components=null;
		protected System.Windows.Forms.Panel keypadBase;
		protected System.Windows.Forms.Button keypadButton;
		private System.Windows.Forms.Panel gridBase;
		protected System.Windows.Forms.Button gridButton;
		private System.Windows.Forms.ContextMenu vectorContextMenu;
		private System.Windows.Forms.MenuItem menuItemCut;
		private System.Windows.Forms.MenuItem menuItemCopy;
		private System.Windows.Forms.MenuItem menuItemPaste;
		private System.Windows.Forms.MenuItem menuSelectSeparator;
		private System.Windows.Forms.MenuItem menuSelect;

		/// <summary>
		/// Created in the constructor and disposed in Dispose unless it has already been disposed
		/// elsewhere.
		/// </summary>
		private TextNumericGrid grid;
		private VectorFieldCoordinator coordinator;
		/// <summary>
		/// Consulted only in AdjustUIState's normal editable branch, where it decides whether the
		/// grid button is enabled.
		/// </summary>
		private bool gridEditable;
		/// <summary>
		/// Backs ReadOnly; the text box's own ReadOnly changes only through AdjustUIState.
		/// </summary>
		private bool readOnly;
		/// <summary>
		/// When set, the keypad is hidden and the text box is made read-only, leaving the grid
		/// button as the only way to edit.
		/// </summary>
		private bool gridOnly;

		/// <summary>
		/// Both events get Fallback in the constructor, so the click handlers invoke them without
		/// null checks.
		/// </summary>
		private event System.EventHandler onKeypadButtonClick;
		private event System.EventHandler onGridButtonClick;


		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// The IsDisposed check skips a grid that other code has already disposed.
				if( grid!=null && !grid.IsDisposed )
				{
					grid.Dispose();
				}
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region WindowsFormsDesigner
		private void InitializeComponent()
		{
			this.keypadBase = new System.Windows.Forms.Panel();
			this.keypadButton = new System.Windows.Forms.Button();
			this.gridButton = new System.Windows.Forms.Button();
			this.vectorContextMenu = new System.Windows.Forms.ContextMenu();
			this.menuItemCut = new System.Windows.Forms.MenuItem();
			this.menuItemCopy = new System.Windows.Forms.MenuItem();
			this.menuItemPaste = new System.Windows.Forms.MenuItem();
			this.menuSelect = new System.Windows.Forms.MenuItem();
			this.menuSelectSeparator = new System.Windows.Forms.MenuItem();
			this.gridBase = new System.Windows.Forms.Panel();
			this.keypadBase.SuspendLayout();
			this.gridBase.SuspendLayout();
			this.SuspendLayout();
			// 
			// textBox
			// 
			this.textBox.Anchor=((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Bottom)|System.Windows.Forms.AnchorStyles.Left)|System.Windows.Forms.AnchorStyles.Right));
			this.textBox.ContextMenu=this.vectorContextMenu;
			this.textBox.Dock=System.Windows.Forms.DockStyle.None;
			this.textBox.Font=new System.Drawing.Font("Tahoma", 9F);
			this.textBox.Location=new System.Drawing.Point(16, 0);
			this.textBox.Size=new System.Drawing.Size(87, 22);
			// 
			// keypadBase
			// 
			this.keypadBase.Controls.Add(this.keypadButton);
			this.keypadBase.Dock=System.Windows.Forms.DockStyle.Right;
			this.keypadBase.Location=new System.Drawing.Point(101, 0);
			this.keypadBase.Name="keypadBase";
			this.keypadBase.Size=new System.Drawing.Size(19, 24);
			this.keypadBase.TabIndex=0;
			this.keypadBase.Paint+=new System.Windows.Forms.PaintEventHandler(this.keypadBase_Paint);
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
			// gridButton
			// 
			this.gridButton.BackColor=System.Drawing.SystemColors.Control;
			this.gridButton.ImageAlign=System.Drawing.ContentAlignment.BottomCenter;
			this.gridButton.Location=new System.Drawing.Point(2, 2);
			this.gridButton.Name="gridButton";
			this.gridButton.Size=new System.Drawing.Size(16, 18);
			this.gridButton.TabIndex=2;
			this.gridButton.TabStop=false;
			this.gridButton.UseVisualStyleBackColor=false;
			this.gridButton.Click+=new System.EventHandler(this.gridButton_Click);
			// 
			// vectorContextMenu
			// 
			this.vectorContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							   this.menuItemCut,
																							   this.menuItemCopy,
																							   this.menuItemPaste});
			// 
			// menuItemCut
			// 
			this.menuItemCut.Index=0;
			this.menuItemCut.Text="Cut";
			this.menuItemCut.Click+=new System.EventHandler(this.menuCut_Click);
			// 
			// menuItemCopy
			// 
			this.menuItemCopy.Index=1;
			this.menuItemCopy.Text="Copy";
			this.menuItemCopy.Click+=new System.EventHandler(this.menuCopy_Click);
			// 
			// menuItemPaste
			// 
			this.menuItemPaste.Index=2;
			this.menuItemPaste.Text="Paste";
			this.menuItemPaste.Click+=new System.EventHandler(this.menuPaste_Click);
			// 
			// menuSelect
			// 
			this.menuSelect.Index=-1;
			this.menuSelect.Text="Select";
			// 
			// menuSelectSeparator
			// 
			this.menuSelectSeparator.Index=-1;
			this.menuSelectSeparator.Text="-";
			// 
			// gridBase
			// 
			this.gridBase.Controls.Add(this.gridButton);
			this.gridBase.Location=new System.Drawing.Point(0, 0);
			this.gridBase.Name="gridBase";
			this.gridBase.Size=new System.Drawing.Size(18, 24);
			this.gridBase.TabIndex=1;
			this.gridBase.Paint+=new System.Windows.Forms.PaintEventHandler(this.gridBase_Paint);
			// 
			// TextBoxVectorField
			// 
			this.Controls.Add(this.gridBase);
			this.Controls.Add(this.keypadBase);
			this.Name="TextBoxVectorField";
			this.Size=new System.Drawing.Size(120, 24);
			this.Controls.SetChildIndex(this.textBox, 0);
			this.Controls.SetChildIndex(this.keypadBase, 0);
			this.Controls.SetChildIndex(this.gridBase, 0);
			this.keypadBase.ResumeLayout(false);
			this.gridBase.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Construct an instance.
		/// </summary>
		public TextBoxVectorField() : base()
		{
			// ビルトイン
			InitializeComponent();
			// After the designer reorder, these two calls bring the grid panel and then the keypad
			// panel to the front, leaving keypadBase at index 0.
			this.Controls.SetChildIndex(gridBase, 0);
			this.Controls.SetChildIndex(keypadBase, 0);

			// 初期化
			grid=new TextNumericGrid();
			coordinator=new VectorFieldCoordinator(this);
			gridEditable=true;
			readOnly=false;
			gridOnly=false;

			// 処理先
			onKeypadButtonClick+=new System.EventHandler(TextFieldBase.Fallback);
			onGridButtonClick+=new System.EventHandler(TextFieldBase.Fallback);

			// 右クリック
			this.vectorContextMenu.MenuItems.AddRange(new MenuItem[] {menuSelect, menuSelectSeparator});
			// menuSelect and its separator are created by the designer with Index -1 and left out
			// of its AddRange; appending them here and reindexing gives the order Select,
			// separator, Cut, Copy, Paste.
			menuSelect.Index=0;
			menuSelectSeparator.Index=1;
			menuItemCut.Index=2;
			menuItemCopy.Index=3;
			menuItemPaste.Index=4;
		}

		/// <summary>
		/// 鍵ボタンクリックイベント
		/// </summary>
		public event System.EventHandler ButtonClick
		{
			add
			{
				onKeypadButtonClick+=value;					
			}
			remove
			{
				onKeypadButtonClick-=value;			
			}
		}
		
		/// <summary>
		/// Handler for the grid button.
		/// </summary>
		public event System.EventHandler GridButtonClick
		{
			add
			{
				onGridButtonClick+=value;					
			}
			remove
			{
				onGridButtonClick-=value;			
			}
		}
		
		/// <summary>
		/// Coordinator interface for the external class. 
		/// </summary>
		public IVectorFieldCoordinator Coordinator
		{
			get
			{
				return coordinator;
			}
		}

		/// <summary>
		/// Numeric grid of this field.
		/// </summary>
		public TextNumericGrid Grid
		{
			get
			{
				return grid;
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
				return textBox.Enabled;
			}
			set
			{
				// 基底クラス
				base.Enabled=value;
		
				// カレントクラス
				AdjustUIState();
			}
		}
		
		/// <summary>
		/// テキストフィールドへの入力可否
		/// </summary>
		public override bool ReadOnly
		{
			get
			{
				return readOnly;
			}
			set
			{
				// When the text box is disabled, AdjustUIState leaves textBox.ReadOnly untouched,
				// so the stored flag reaches the text box only once it is enabled again, for
				// example through Enabled=true or a focus gain.
				this.readOnly=value;
		
				// カレントクラス
				AdjustUIState();
			}
		}
		
		public bool GridOnly
		{
			get
			{
				return gridOnly;
			}
			set
			{
				this.gridOnly=value;
				// With the default width of 120 and textBox.Left 16, gridOnly gives 120-16=104,
				// and clearing it gives 120-19+2-16=87, the designer's width.
				this.keypadBase.Visible=this.keypadButton.Visible=!value;

				// 位置／コントロール調整
				if( value )
				{
					// 大きく
					textBox.Width=this.Width-textBox.Left;
				}
				else
				{
					// 小さく
					textBox.Width=this.Width-keypadBase.Width+2-textBox.Left;
				}

				// UI調整
				AdjustUIState();			
			}
		}

		public bool GridEditable
		{
			get
			{
				return gridEditable;
			}
			set
			{
				gridEditable=value;
				AdjustUIState();
			}
		}
 
		/// <summary>
		/// Textbox/コンテキストメニューに入力候補を設定する。
		/// </summary>
		/// <param name="candidates">候補のリスト</param>
		public override void SetCandidates( string[] candidates )
		{
			// A null array throws at Length; each call rebuilds the Select submenu from scratch,
			// and an empty array hides both Select and its separator.
			MenuItem[] items=new MenuItem[candidates.Length];
			for( int i=0; i<candidates.Length; i++ )
			{
				MenuItem entry=new MenuItem();
				entry.Index=i;
				entry.Text=candidates[i];
				entry.Click+=new EventHandler(menuCandidate_Click);
				items[i]=entry;
			}
			menuSelect.MenuItems.Clear();
			if( items.Length>0 )
			{
				menuSelect.MenuItems.AddRange(items);
				menuSelectSeparator.Visible=menuSelect.Visible=true;
			}
			else
			{
				menuSelectSeparator.Visible=menuSelect.Visible=false;
			}
		}

		/// <summary>
		/// Exit (Validate).
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		protected override void textBox_Validating(object sender, System.ComponentModel.CancelEventArgs args)
		{
			// Base validation is skipped while either button holds focus or the field is
			// read-only.
			if( !keypadButton.Focused && !ReadOnly && !gridButton.Focused )
			{
				base.textBox_Validating(sender, args);
			}
		}

		/// <summary>
		/// Got focus.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		protected override void textBox_GotFocus(object sender, System.EventArgs args)
		{
			base.textBox_GotFocus(sender, args);
			// Re-applies the derived state each time the text box gains focus.
			AdjustUIState();
		}

		/// <summary>
		/// Load event handler.
		/// </summary>
		/// <param name="args"></param>
		protected override void OnLoad(System.EventArgs args)
		{
			base.OnLoad (args);

			// To reflect customized traits
			VectorFieldTraits TraitInstance=new VectorFieldTraits();
			// Both buttons take their images and alignments from VectorFieldTraits at load time,
			// overriding the designer alignments.
			keypadButton.Image=TraitInstance.KeypadImage;
			keypadButton.ImageAlign=TraitInstance.KeypadImageAlign;
			gridButton.Image=TraitInstance.GridImage;
			gridButton.ImageAlign=TraitInstance.GridImageAlign;
		}

		/// <summary>
		/// Adjust UI state.
		/// </summary>
		private void AdjustUIState()
		{
			// UIの状態を調整
			if( !textBox.Enabled )
			{
				// Whole disable
				keypadButton.Enabled=false;
				// A disabled text box turns off both buttons but leaves its ReadOnly and TabStop
				// as they were.
				gridButton.Enabled=false;
			}
			else
			{
				// Precedence is disabled, then readOnly, then gridOnly, then normal; for example,
				// readOnly with gridOnly set still disables the grid button.
				if( readOnly )
				{
					textBox.ReadOnly=true;
					textBox.TabStop=false;
					keypadButton.Enabled=false;
					gridButton.Enabled=false;
				}
				else
				{
					// 逆条件
					if( gridOnly )
					{
						textBox.ReadOnly=true;
						textBox.TabStop=false;
						keypadButton.Enabled=false;
						// In grid-only mode the grid button is enabled regardless of gridEditable.
						gridButton.Enabled=true;
					}
					else
					{
						textBox.ReadOnly=false;
						textBox.TabStop=true;
						keypadButton.Enabled=true;
						// In the normal editable state only the grid button depends on
						// gridEditable; the keypad stays enabled.
						gridButton.Enabled=gridEditable;
					}
				}
			}
		}

		/// <summary>
		/// Copy operation.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param> 
		private void menuCopy_Click(object sender, System.EventArgs args)
		{
			Copy();
		}

		/// <summary>
		/// Cut operation.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void menuCut_Click(object sender, System.EventArgs args)
		{
			Cut();
		}

		/// <summary>
		/// Paste operation.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void menuPaste_Click(object sender, System.EventArgs args)
		{
			Paste();
		}

		/// <summary>
		/// Candidate selected.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void menuCandidate_Click(object sender, System.EventArgs args)
		{
			// set a value to the text
			this.Text=((MenuItem)sender).Text;

			// processes selected event
			onItemSelected(this, args);
		}

		/// <summary>
		/// Keypad button handler.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void keypadButton_Click(object sender, System.EventArgs args)
		{
			// Subscribers receive EventArgs.Empty rather than the button's own click arguments.
			onKeypadButtonClick(this, EventArgs.Empty);
		}
		/// <summary>
		/// Grid button handler.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void gridButton_Click(object sender, System.EventArgs args)
		{
			onGridButtonClick(this, EventArgs.Empty);
		}

		/// <summary>
		/// Paint for panel.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		protected virtual void keypadBase_Paint(object sender, System.Windows.Forms.PaintEventArgs args)
		{
			DrawButtonBevel(args.Graphics);
		}

		/// <summary>
		/// Paint for panel.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void gridBase_Paint(object sender, System.Windows.Forms.PaintEventArgs args)
		{
			Pen pen=new Pen(SystemColors.ControlDark);
			// Draws two-pixel ControlDark and ControlDarkDark edges along the top and left, then
			// ControlLight on row 20 and Window on row 21 across the full panel width.
			args.Graphics.DrawLine(pen, 0, 0, gridBase.Width, 0);
			args.Graphics.DrawLine(pen, 0, 0, 0, 20);
			pen.Color=SystemColors.ControlDarkDark;
			args.Graphics.DrawLine(pen, 1, 1, gridBase.Width, 1);
			args.Graphics.DrawLine(pen, 1, 1, 1, 19);
			pen.Color=SystemColors.Window;
			args.Graphics.DrawLine(pen, 0, 21, gridBase.Width, 21);
			pen.Color=SystemColors.ControlLight;
			args.Graphics.DrawLine(pen, 1, 20, gridBase.Width, 20);
			pen.Dispose();
		}

		/// <summary>
		/// Visibility of this field.
		/// </summary>
		bool ITextField.Visible
		{
			get
			{
				// The explicit ITextField implementation returns the control's own Visible.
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
