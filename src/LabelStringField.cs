using System;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.BELDEREX.GuiModels
{
	/// <summary>
	/// A read-only string field: shows the value of its coordinator's proxy in an inner label.
	/// Text returns the shown text, and TextChanged follows each new text.
	/// </summary>
	public class LabelStringField : LabelFieldBase
	{
		private Label label;
		private StringLabelFieldCoordinator coordinator;

		#region Construction
		public LabelStringField()
		{
			this.label = new Label();
			this.label.Dock = DockStyle.Fill;
			this.label.TextAlign = ContentAlignment.MiddleLeft;
			this.Controls.Add(this.label);
			this.Size = new Size(120, 22);

			this.coordinator = new StringLabelFieldCoordinator(this);
		}
		#endregion

		#region Public Properties
		public IStringLabelFieldCoordinator Coordinator
		{
			get { return this.coordinator; }
		}

		public override string Text
		{
			get { return this.label.Text; }
			set { base.Text = value; }
		}
		#endregion

		#region Protected Method
		protected override void SetText(string text)
		{
			this.label.Text = text;
			OnTextChanged(EventArgs.Empty);
		}
		#endregion
	}
}
