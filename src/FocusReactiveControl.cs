/*
 * Shows either a read-only label or an editing control in the same spot, switching between them as
 * the editing control gains and loses focus. Both sit at the origin of this control; the one not
 * in use is moved to negative coordinates equal to its own size so it lies outside the visible
 * area. The label's Text is bound to the editing control's Text, and a mouse press on the label
 * focuses the editing control, whose Enter and Leave events drive the switch. FocusReactive can
 * freeze either view, and then focus changes move nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Agilent.BELDEREX.GuiModels
{
	public abstract partial class FocusReactiveControl : MouseBehaviorRoutedUserControl, IFocusReactiveControl
	{
		static private readonly Point zeroLocation = new Point();

		public enum FocusReactiveStyle
		{
			Automatic,
			FrozenFocused,
			FrozenUnfocused,
		}

		#region IFocusReactiveControl メンバ
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public SerializeControlLabel UnfocusedLabel
		{
			get
			{
				return this.unfocusedLabel;
			}
			set
			{
				this.unfocusedLabel = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual Control FocusedControl
		{
			get
			{
				return this.focusedControl;
			}
			set
			{
				this.focusedControl = value;
			}
		}

		private Control focusedControl;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public FocusReactiveStyle FocusReactive
		{
			get
			{
				return this.focusReactiveStyle;
			}
			set
			{
				// The assignment runs first, so SetFocusedStyle gets the new style and the layout
				// changes at once; for Automatic it chooses the view from whether focus is
				// currently inside this control.
				this.SetFocusedStyle(this.focusReactiveStyle = value);
			}
		}

		private FocusReactiveStyle focusReactiveStyle;
		#endregion

		#region イベント
		public event EventHandler Reacting
		{
			add
			{
				this.onReacting += value;
			}
			remove
			{
				this.onReacting -= value;
			}
		}
		public event EventHandler Reacted
		{
			add
			{
				this.onReacted += value;
			}
			remove
			{
				this.onReacted -= value;
			}
		}

		private event EventHandler onReacting;
		private event EventHandler onReacted;
		#endregion

		#region ライフサイクル
		public FocusReactiveControl(Control focusedControl)
		{
			if (focusedControl == null)
			{
				throw new ArgumentNullException();
			}

			this.InitializeComponent();

			this.focusedControl = focusedControl;
			this.focusedControl.Margin = new Padding();
			this.Controls.Add(this.focusedControl);

			this.focusReactiveStyle = FocusReactiveStyle.Automatic;
			// Starting each event with a no-op handler lets SetFocusedStyle invoke them without a
			// null check, even after every subscriber has been removed.
			this.onReacting = new EventHandler(Fallback);
			this.onReacted = new EventHandler(Fallback);

			this.unfocusedLabel.MouseDown += new MouseEventHandler(unfocusedLabel_MouseDown);
			this.focusedControl.Enter += new EventHandler(focusedControl_Enter);
			this.focusedControl.Leave += new EventHandler(focusedControl_Leave);
			// Binding the label's Text keeps the unfocused view showing whatever the editing
			// control currently holds.
			this.unfocusedLabel.DataBindings.Add("Text", this.focusedControl, "Text");
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);

			// The layout of FocusReactive is applied on handle creation, so a style set before then
			// stands.
			SetFocusedStyle(this.focusReactiveStyle);
		}
		#endregion

		#region スタイル管理
		private void SetFocusedStyle(FocusReactiveStyle style)
		{
			this.SuspendLayout();
			try
			{
				switch (style)
				{
					case FocusReactiveStyle.Automatic:
						if (this.ContainsFocus)
						{
							SetFocusedLocation();
						}
						else
						{
							SetUnfocusedLocation();
						}
						break;
					case FocusReactiveStyle.FrozenFocused:
						SetFocusedLocation();
						break;
					case FocusReactiveStyle.FrozenUnfocused:
						SetUnfocusedLocation();
						break;
				}
			}
			finally
			{
				this.ResumeLayout();
			}
		}
		/// <summary>
		/// Runs on Enter. Only Automatic reacts: Reacting is raised before the editing control
		/// moves in and Reacted after, so subscribers see the layout before and after the switch.
		/// Leaving raises neither event.
		/// </summary>
		private void SetFocusedStyle()
		{
			this.SuspendLayout();
			try
			{
				if (this.focusReactiveStyle == FocusReactiveStyle.Automatic)
				{
					this.onReacting(this, EventArgs.Empty);
					SetFocusedLocation();
					this.onReacted(this, EventArgs.Empty);
				}
			}
			finally
			{
				this.ResumeLayout();
			}
		}
		private void SetFocusedLocation()
		{
			// Example: a 48 by 16 label moves to (-48, -16), so its bottom right corner meets the
			// origin and none of it shows.
			this.unfocusedLabel.Location = new Point(-this.unfocusedLabel.Width, -this.unfocusedLabel.Height);
			this.focusedControl.Location = zeroLocation;
		}

		private void SetUnfocusedStyle()
		{
			this.SuspendLayout();
			try
			{
				if (this.focusReactiveStyle == FocusReactiveStyle.Automatic)
				{
					SetUnfocusedLocation();
				}
			}
			finally
			{
				this.ResumeLayout();
			}
		}
		private void SetUnfocusedLocation()
		{
			this.focusedControl.Location = new Point(-this.focusedControl.Width, -this.focusedControl.Height);
			this.unfocusedLabel.Location = zeroLocation;
		}
		#endregion

		/// <summary>
		/// Subclasses override this to focus a different or typed inner control.
		/// </summary>
		protected virtual void FocusControl()
		{
			this.focusedControl.Focus();
		}

		private void unfocusedLabel_MouseDown(object sender, MouseEventArgs args)
		{
			FocusControl();
		}

		#region イベントハンドラ
		private void focusedControl_Enter(object sender, EventArgs args)
		{
			SetFocusedStyle();
		}

		private void focusedControl_Leave(object sender, EventArgs args)
		{
			SetUnfocusedStyle();
		}
		#endregion

		#region 生成(dispose), コンポーネント デザイナで生成されたコード
		private static void Fallback(object sender, EventArgs args) { }

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion
	}
}
