/*
 * A user control that stacks a bold label above a ComboBoxDescriptorField and has two adjustable
 * left indents. The outer indent shifts the label and the field together, while the field indent
 * shifts only the combo box. Each indent is the width of an empty panel docked Left, so widening
 * it pushes the neighbouring Fill content to the right. The public properties forward to the
 * label, fieldBase and these panels, and the IIndentedControl members expose the two widths as an
 * array for containers that align several fields.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Agilent.BELDEREX.GuiModels
{
	/// <summary>
	/// ラベル付きコンボボックスの上部配置。
	/// コンボボックスはプログラミング言語挙動で定義された語彙のみ入力可。
	/// </summary>
	public class TopLabeledComboBoxDescriptorField : UserControl, IIndentedControl
	{
		#region Custom methods ---------------------------------------------
		public TopLabeledComboBoxDescriptorField()
		{
			InitializeComponent();
		}
		public String LabelText
		{
			get { return label.Text; }
			set { label.Text = value; }
		}
		public Font LabelFont
		{
			get { return label.Font; }
			set { label.Font = value; }
		}
		public System.Drawing.Size LabelSize
		{
			get { return label.Size; }
			set { label.Size = value; }
		}
		public System.Drawing.ContentAlignment LabelTextAlign
		{
			get { return label.TextAlign; }
			set { label.TextAlign = value; }
		}
		/// <summary>
		/// Width of indentPanel, which runs the full height; for example, setting 20 leaves a
		/// 20-pixel blank strip left of both the label and the box.
		/// </summary>
		public Int32 Indent
		{
			get { return GetIndent(); }
			set { SetIndent(value); }
		}

		/// <summary>
		/// Returns the inner combo box instance itself; with no setter it stays the one built in
		/// InitializeComponent.
		/// </summary>
		public ComboBoxDescriptorField Field
		{
			get { return field; }
		}
		public System.Drawing.Size FieldSize
		{
			get { return fieldBase.Size; }
			set { fieldBase.Size = value; }
		}
		/// <summary>
		/// Width of fieldIndentPanel, which sits beside the box only; with Indent 10 and
		/// FieldIndent 30 the label starts 10 pixels and the box 40 pixels from the left edge.
		/// </summary>
		public Int32 FieldIndent
		{
			get { return GetFieldIndent(); }
			set { SetFieldIndent(value); }
		}
		#endregion Custom methods
		#region Constants --------------------------------------------------
		#endregion Constants

		#region Fields -----------------------------------------------------

		private System.ComponentModel.IContainer components;
		#endregion Fields

		#region IIndentedControl members --------------------------
		/// <summary>
		/// Builds a fresh two-element array each time, outer indent first and field indent second,
		/// in the same order SetIndents reads.
		/// </summary>
		int[] IIndentedControl.Indents { get { return GetIndents(); } }
		System.Windows.Forms.Control IIndentedControl.Control { get { return this; } }
		void IIndentedControl.SetIndents(int[] indents)
		{
			// A null array throws, but an empty array is accepted and changes nothing.
			if (indents == null)
				throw new ArgumentNullException();

			// Each element is applied only if present, so an array such as {15} sets the outer
			// indent and keeps the field indent; any elements past the second are ignored.
			if (indents.Length > 0) SetIndent(indents[0]);
			if (indents.Length > 1) SetFieldIndent(indents[1]);
		}
		#endregion IIndentedControl members

		#region Custom members ---------------------------------------------
		private Int32[] GetIndents()
		{
			return new Int32[2] { indentPanel.Size.Width,  
				fieldIndentPanel.Size.Width };
		}
		private Int32 GetIndent()
		{
			return indentPanel.Size.Width;
		}
		/// <summary>
		/// Only the width changes; the height is kept, and Left docking stretches the panel
		/// vertically anyway.
		/// </summary>
		private void SetIndent(Int32 indent)
		{
			indentPanel.Size = new Size(indent, indentPanel.Height);
		}
		private Int32 GetFieldIndent()
		{
			return fieldIndentPanel.Size.Width;
		}
		private void SetFieldIndent(Int32 indent)
		{
			fieldIndentPanel.Size = new Size(indent, fieldIndentPanel.Height);
		}
		#endregion Custom members

		#region IDispose members -------------------------------------------
		/// <summary>
		/// The child panels, label and field live in Controls, so base.Dispose disposes them; the
		/// null check guards the components container.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion IDispose members

		#region Module definition ------------------------------------------

		/// <summary>
		/// Nesting: basePanel holds indentPanel (Left) and controlBasePanel (Fill),
		/// controlBasePanel holds label (Top) and fieldBase (Fill), and fieldBase holds
		/// fieldIndentPanel (Left) and field (Fill).
		/// </summary>
		private Panel basePanel;
		private Panel controlBasePanel;
		private Panel fieldBase;
		private ComboBoxDescriptorField field;
		private Panel fieldIndentPanel;
		private Label label;
		private Panel indentPanel;
		/// <summary>
		/// Builds that tree with layout suspended; each container adds its Fill child before its
		/// edge child, and WinForms docks the later-added child first, so the edge strips are
		/// claimed before Fill takes the rest. Both indent panels start at width 0, so the default
		/// control is 175 by 50 with the label and box flush left.
		/// </summary>
		private void InitializeComponent()
		{
			this.basePanel = new System.Windows.Forms.Panel();
			this.controlBasePanel = new System.Windows.Forms.Panel();
			this.fieldBase = new System.Windows.Forms.Panel();
			this.field = new ComboBoxDescriptorField();
			this.fieldIndentPanel = new System.Windows.Forms.Panel();
			this.label = new System.Windows.Forms.Label();
			this.indentPanel = new System.Windows.Forms.Panel();
			this.basePanel.SuspendLayout();
			this.controlBasePanel.SuspendLayout();
			this.fieldBase.SuspendLayout();
			this.SuspendLayout();
			// 
			// basePanel
			// 
			this.basePanel.Controls.Add(this.controlBasePanel);
			this.basePanel.Controls.Add(this.indentPanel);
			this.basePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.basePanel.Location = new System.Drawing.Point(0, 0);
			this.basePanel.Name = "basePanel";
			this.basePanel.Size = new System.Drawing.Size(175, 50);
			this.basePanel.TabIndex = 1;
			// 
			// controlBasePanel
			// 
			this.controlBasePanel.Controls.Add(this.fieldBase);
			this.controlBasePanel.Controls.Add(this.label);
			this.controlBasePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.controlBasePanel.Location = new System.Drawing.Point(0, 0);
			this.controlBasePanel.Name = "controlBasePanel";
			this.controlBasePanel.Size = new System.Drawing.Size(175, 50);
			this.controlBasePanel.TabIndex = 1;
			// 
			// fieldBase
			// 
			this.fieldBase.Controls.Add(this.field);
			this.fieldBase.Controls.Add(this.fieldIndentPanel);
			this.fieldBase.Dock = System.Windows.Forms.DockStyle.Fill;
			this.fieldBase.Location = new System.Drawing.Point(0, 24);
			this.fieldBase.Name = "fieldBase";
			this.fieldBase.Size = new System.Drawing.Size(175, 26);
			this.fieldBase.TabIndex = 17;
			// 
			// field
			// 
			this.field.Dock = System.Windows.Forms.DockStyle.Fill;
			this.field.DrawMode = System.Windows.Forms.DrawMode.Normal;
			this.field.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular,
			    System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.field.Items = new object[0];
			this.field.Location = new System.Drawing.Point(0, 0);
			this.field.Name = "field";
			this.field.SelectedIndex = -1;
			this.field.SelectionLength = 0;
			this.field.SelectionOnly = false;
			this.field.SelectionStart = 0;
			this.field.Size = new System.Drawing.Size(175, 26);
			this.field.TabIndex = 1;
			// 
			// fieldIndentPanel
			// 
			this.fieldIndentPanel.Dock = System.Windows.Forms.DockStyle.Left;
			this.fieldIndentPanel.Location = new System.Drawing.Point(0, 0);
			this.fieldIndentPanel.Name = "fieldIndentPanel";
			this.fieldIndentPanel.Size = new System.Drawing.Size(0, 26);
			this.fieldIndentPanel.TabIndex = 0;
			// 
			// label
			// 
			this.label.Dock = System.Windows.Forms.DockStyle.Top;
			this.label.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
			this.label.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label.Location = new System.Drawing.Point(0, 0);
			this.label.Name = "label";
			this.label.Size = new System.Drawing.Size(175, 24);
			this.label.TabIndex = 16;
			this.label.Text = "Label :";
			this.label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// indentPanel
			// 
			this.indentPanel.Dock = System.Windows.Forms.DockStyle.Left;
			this.indentPanel.Location = new System.Drawing.Point(0, 0);
			this.indentPanel.Name = "indentPanel";
			this.indentPanel.Size = new System.Drawing.Size(0, 50);
			this.indentPanel.TabIndex = 0;
			// 
			// TopLabeledComboBoxDescriptorField
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.basePanel);
			this.Name = "TopLabeledComboBoxDescriptorField";
			this.Size = new System.Drawing.Size(175, 50);
			this.basePanel.ResumeLayout(false);
			this.controlBasePanel.ResumeLayout(false);
			this.fieldBase.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion Module definition
	}
}
