/*
 * Supplies three tool strip items: a button that swaps between a normal and a pressed image, and
 * two hosts that place a string text field and a numeric text field on a ToolStrip. The button
 * changes image as the mouse goes down, comes up or moves away. It raises Click only after its
 * owning strip has taken focus. Both hosts pass font changes and coordinator access on to the
 * embedded control. When focus leaves a field, its host runs the coordinator's validation and
 * discards any exception; the string host does this only while the item sits in the overflow area.
 * The numeric host also records the last Validating cancel flag and checks whether its text, minus
 * a trailing unit, converts to a number.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Agilent.BELDEREX.GuiModels {
	/// <summary>
	/// StripMenu の概要の説明です。
	/// </summary>
	public class StripMenuDrawButton : ToolStripButton {
		private Image normalImage;
		private Image pressedImage;
		private System.ComponentModel.IContainer components;

		public StripMenuDrawButton() {
			// このメソッド、フォーム デザイナのサポートに必要です。
			// コード エディタを使用してこのメソッドを変更しないでください。
			InitializeComponent();
		}

		public Image NormalBackground {
			get {
				return  normalImage;
			}
			// Shown at once; a pressed image set later is only shown on the next mouse down.
			set {
				normalImage = value;
				this.Image = normalImage;
			}
		}

		public Image PressedBackground {
			get {
				return pressedImage;
			}
			set {
				pressedImage = value;
			}
		}

		protected override void OnMouseDown(MouseEventArgs e) {
			base.OnMouseDown (e);
			// A null pressed image leaves the button with no image while held.
			this.Image = pressedImage;
		}

		protected override void OnMouseUp(MouseEventArgs e) {
			base.OnMouseUp (e);
			this.Image = normalImage;
		}

		protected override void OnMouseLeave(EventArgs e) {
			base.OnMouseLeave (e);
			// Restores the normal image if the pointer leaves while pressed, when no mouse-up
			// reaches this item.
			this.Image = normalImage;
		}

		protected override void OnClick(EventArgs e) {
			this.Image = normalImage;

			// If focus cannot move to the strip, for example because a control cancels its
			// Validating event, Focused stays false and the click is dropped.
			this.Owner.Focus();
			if (this.Owner.Focused == true) {
				this.Select();
				base.OnClick (e);
			}
		}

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

		#region コンポーネント デザイナで生成されたコード 
		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}


	/// <summary>
	/// StripMenu の概要の説明です。
	/// </summary>
	[ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.ToolStrip)]
	public class StripMenuTextBoxStringField : ToolStripControlHost {
		private System.ComponentModel.IContainer components;

		public StripMenuTextBoxStringField() :base (new TextBoxStringField () ) {
			// このメソッド、フォーム デザイナのサポートに必要です。
			// コード エディタを使用してこのメソッドを変更しないでください。
			InitializeComponent();

			TextBoxStringField strCtrl = (TextBoxStringField)this.Control;

			strCtrl.Leave	 += new EventHandler(this.stringControl_Leave);
		}

		private void stringControl_Leave(object sender, EventArgs e) {
			// Validation runs only from the overflow area; any exception from the coordinator is
			// swallowed so leaving the field never throws.
			if (this.Placement == ToolStripItemPlacement.Overflow) {
				try {
					this.TargetIdCoordinator.ValidateField();
				} catch {
				}
			}
		}

		public IStringTextFieldCoordinator TargetIdCoordinator {
			get {
				return ((TextBoxStringField)this.Control).Coordinator;
			}
		}
		
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
		{
			base.OnPaint (pe);
		}

		/// <summary>
		/// 文字列の入力領域のフォントを変更する
		/// </summary>
		public void SetFont( Font font)
		{
			//Content 文字列の入力領域を変更する
			((TextBoxStringField)this.Control).SetFont( font );
		}
		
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

		#region コンポーネント デザイナで生成されたコード 
		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}

	/// <summary>
	/// StripMenu の概要の説明です。
	/// </summary>
	[ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.ToolStrip)]
	public class StripMenuTextBoxNumericField : ToolStripControlHost {
		private DefaultMessenger messenger;
		private bool validatingCancel;
		private System.ComponentModel.IContainer components;

		public StripMenuTextBoxNumericField() : base (new TextBoxNumericField () ) {
			// このメソッド、フォーム デザイナのサポートに必要です。
			// コード エディタを使用してこのメソッドを変更しないでください。
			InitializeComponent();

			// PANEL
			this.Enter += new EventHandler(this.StripMenuTextBoxNumericField_Enter);

			// TEXTBOX
			TextBoxNumericField numCtrl = (TextBoxNumericField)this.Control;

			// Leave clears the control's event sequence and validates; Enter and Validating feed
			// the item selection and cancel flag below.
			numCtrl.Leave	 += new EventHandler(this.numericControl_Leave);
			numCtrl.Enter	 += new EventHandler(this.numericControl_Enter);
			numCtrl.Validating += new CancelEventHandler(this.numericControl_Validating);
			numCtrl.UnValidatingEvent();
						
			// Enabled at construction; nothing else in this class reads it.
			messenger = new DefaultMessenger();
			messenger.Enabled = true;
		}

		private void numericControl_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			// Keeps the flag as it stands when this handler runs; ValidatingCancel reports it and
			// it is false before any validation.
			this.validatingCancel = e.Cancel;
		}

		private void numericControl_Enter (object sender, EventArgs e) {
			if (this.Placement == ToolStripItemPlacement.Overflow) {
				// Inside the overflow area the hosted box taking focus also selects the tool strip
				// item.
				this.Select();
			}
		}

		private void StripMenuTextBoxNumericField_Enter(object sender, EventArgs e) {
			this.Select();
		}

		private void numericControl_Leave (object sender, EventArgs e) {
			this.NumericControl.EventSeqClear();
			try {
				// Exceptions from the coordinator are discarded, so leaving the field never
				// throws.
				this.CounterCoordinator.ValidateFieldWithoutReport();
			} catch {
			}
		}
	
		public TextBoxNumericField NumericControl {
			get {
				return (TextBoxNumericField)this.Control;
			}
		}
	
		public INumericTextFieldCoordinator CounterCoordinator {
			get {
				return ((TextBoxNumericField)this.Control).Coordinator;
			}
		}

		public bool ValidatingCancel {
			get {
				return this.validatingCancel;
			}
		}

		/// <summary>
		/// Strips a trailing unit only when what is left still looks numeric. Example with unit
		/// "V": " 5 V " returns "5", while "abc V" fails the parse and returns "abc V" unchanged.
		/// </summary>
		private string RemovePhysicalUnit(string text) {
			string s = text.Trim();
			string unit = CounterCoordinator.Proxy.GetUnit();

			if (s.Length > 0 && unit.Length > 0) {
				int index = s.LastIndexOf(unit);
				// Requires the last occurrence to end the string, so the unit is removed only as a
				// suffix.
				if (index >= 0 && index == s.Length - unit.Length) {
					string t = s.Substring(0, index);
					// returnValue keeps any unit prefix; the prefix letter is dropped from t only
					// for the parse check.
					string returnValue = t = t.Trim();
					if (DataModels.UnitPrefix.None != DataModels.UnitPrefixConverter.SearchUnitPrefix(t)) {
						t = t.Substring(0, t.Length - 1);
					}
					try {
						Double.Parse(t, System.Globalization.CultureInfo.InvariantCulture);
						return returnValue;
					} catch (OverflowException) {
						// An out-of-range number still counts as numeric, so the unit is removed.
						return returnValue;
					} catch (FormatException) {
						return s;
					}
				}
			}
			return s;
		}
		
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
		{
			base.OnPaint (pe);
		}

		/// <summary>
		/// 数値入力領域のフォントを変更する
		/// </summary>
		public void SetFont( Font font)
		{
			//Content 文字列の入力領域を変更する
			((TextBoxNumericField)this.Control).SetFont( font );
		}

		public bool ValueCheck () {
			string text = RemovePhysicalUnit(NumericControl.Text);
			try {
				// Only a FormatException counts as invalid; any other exception from the
				// conversion reaches the caller.
				DataModels.UnitPrefixConverter.ConvertToDouble(text);
			}catch(FormatException) {
				  return false;
			   }
			return true;
		}

		public void NumericFieldValidating () {
			NumericControl.ValidatingEvent();
		}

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

		#region コンポーネント デザイナで生成されたコード 
		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
