/*
 * Composes a labelled numeric input: a label with a polarity button at its right edge sits above a
 * focus-reactive numeric field, and zero-width panels in front of them provide adjustable indents.
 * The constructor builds the layout and then hands the button and its image list to a
 * PolarityFieldCoordinator, exposed through PolarityCoordinator. Reacting and Reacted
 * subscriptions are passed straight to the field, and IIndentedControl reads and writes the two
 * indents as an array.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Agilent.BELDEREX.GuiModels;

namespace Agilent.BELDEREX.GuiModels {
    public class TopLabeledFocusReactiveTextBoxNumericPolarityField : MouseBehaviorRoutedUserControl, IIndentedControl, IFocusReactiveControl {
        private PolarityFieldCoordinator polarityFieldCoordinator;
        private IContainer components;
        private Panel fieldIndentPanel;
        private Panel labelIndentPanel;
        private MouseBehaviorRoutedLabel label;
        private Panel indentPanel;
        private MouseBehaviorRoutedFlowLayoutPanel basePanel;
        private MouseBehaviorRoutedFlowLayoutPanel controlBasePanel;
        private MouseBehaviorRoutedFlowLayoutPanel fieldBasePanel;
        private Panel labelBasePanel;
        private Button buttonPolarity;
        private ImageList imageListPolarity;
        private FocusReactiveTextBoxNumericField field;

        public TopLabeledFocusReactiveTextBoxNumericPolarityField() {
            //
            // Windows フォーム デザイナ サポートに必要です。
            InitializeComponent();
            // Must follow InitializeComponent, which creates the button and image list.
            polarityFieldCoordinator = new PolarityFieldCoordinator(
                buttonPolarity, imageListPolarity);
        }

        // ---- FocusReactiveTextBoxNumericField events ----

        public event EventHandler Reacting {
            add { field.Reacting += value; }
            remove { field.Reacting -= value; }
        }

        public event EventHandler Reacted {
            add { field.Reacted += value; }
            remove { field.Reacted -= value; }
        }

        public string LabelText {
            get { return label.Text; }
            set { label.Text = value; }
        }

        public Font LabelFont {
            get { return label.Font; }
            set { label.Font = value; }
        }

        public Size LabelSize {
            get { return labelBasePanel.Size; }
            set {
                // The label takes the panel width minus the button and an 18-pixel gap; e.g. width
                // 200 with the 16-pixel button leaves a 166-pixel label, height unchanged.
                int buttonRightMargin = 18;
                labelBasePanel.Size = value;
                label.Size = new Size(value.Width - (buttonPolarity.Width + buttonRightMargin), value.Height);
            }
        }

        public ContentAlignment LabelTextAlign {
            get { return label.TextAlign; }
            set { label.TextAlign = value; }
        }

        /// <summary> 
        /// 字下げの値を設定または取得します。
        /// </summary>
        public int Indent {
            // Width of indentPanel, which sits left of both label and field, so it shifts the
            // whole column.
            get { return GetIndent(); }
            set { SetIndent(value); }
        }

        public TextBoxNumericField Field {
            get { return field.FocusedField; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public FocusReactiveTextBoxNumericField FocusReactiveField {
            get { return field; }
            // The new field takes the old one's place in fieldBasePanel.
            set {
                // Adding puts the field after fieldIndentPanel, so the field indent still applies
                // to the new field.
                fieldBasePanel.Controls.Remove(field);
                field = value;
                fieldBasePanel.Controls.Add(field);
            }
        }

        public Size FieldSize {
            get { return field.FocusedField.Size; }
            set { field.FocusedField.Size = value; }
        }

        /// <summary>
        /// Width of fieldIndentPanel, which moves only the field, not the label.
        /// </summary>
        public int FieldIndent {
            get { return GetFieldIndent(); }
            set { SetFieldIndent(value); }
        }

        int[] IIndentedControl.Indents {
            get { return GetIndents(); }
        }

        Control IIndentedControl.Control {
            get { return this; }
        }

        /// <summary>
        /// Element 0 sets Indent and element 1 FieldIndent, the order GetIndents returns; extra
        /// elements are ignored and an empty array changes nothing.
        /// </summary>
        void IIndentedControl.SetIndents(int[] indents) {
            if (indents == null) {
                throw new ArgumentNullException();
            }
            if (indents.Length > 0) {
                SetIndent(indents[0]);
            }
            if (indents.Length > 1) {
                SetFieldIndent(indents[1]);
            }
        }

        public IPolarityFieldCoordinator PolarityCoordinator {
            get {
                return polarityFieldCoordinator;
            }
        }

        private int[] GetIndents() {
            return new int[] { indentPanel.Size.Width, fieldIndentPanel.Size.Width };
        }

        private int GetIndent() {
            return indentPanel.Size.Width;
        }

        private void SetIndent(int indent) {
            // Only the width changes; the panel keeps its height.
            indentPanel.Size = new Size(indent, indentPanel.Height);
        }

        private int GetFieldIndent() {
            return fieldIndentPanel.Size.Width;
        }

        private void SetFieldIndent(int indent) {
            fieldIndentPanel.Size = new Size(indent, fieldIndentPanel.Height);
        }

        /// <summary> 
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose(bool disposing) {
            // components owns the polarity image list, so it is disposed here.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wired in InitializeComponent: pressing the label moves focus to the field.
        /// </summary>
        private void label_MouseDown(object sender, MouseEventArgs e) {
            field.Focus();
        }

        /// <summary>
        /// Nests a left-to-right basePanel holding indentPanel and a top-down controlBasePanel,
        /// which stacks labelBasePanel over fieldBasePanel; every indent panel starts at zero
        /// width, the button is anchored top-right so it follows the label panel's width, and the
        /// image list, owned by components, is loaded from the resources.
        /// </summary>
        private void InitializeComponent() {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TopLabeledFocusReactiveTextBoxNumericPolarityField));
            this.fieldIndentPanel = new Panel();
            this.labelIndentPanel = new Panel();
            this.label = new MouseBehaviorRoutedLabel();
            this.indentPanel = new Panel();
            this.basePanel = new MouseBehaviorRoutedFlowLayoutPanel();
            this.controlBasePanel = new MouseBehaviorRoutedFlowLayoutPanel();
            this.labelBasePanel = new Panel();
            this.buttonPolarity = new Button();
            this.fieldBasePanel = new MouseBehaviorRoutedFlowLayoutPanel();
            this.field = new FocusReactiveIconicTextBoxNumericField();
            this.imageListPolarity = new ImageList(this.components);
            this.basePanel.SuspendLayout();
            this.controlBasePanel.SuspendLayout();
            this.labelBasePanel.SuspendLayout();
            this.fieldBasePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // fieldIndentPanel
            // 
            this.fieldIndentPanel.Location = new Point(0, 0);
            this.fieldIndentPanel.Margin = new Padding(0);
            this.fieldIndentPanel.Name = "fieldIndentPanel";
            this.fieldIndentPanel.Size = new Size(0, 0);
            this.fieldIndentPanel.TabIndex = 0;
            // 
            // labelIndentPanel
            // 
            this.labelIndentPanel.Location = new Point(0, 0);
            this.labelIndentPanel.Margin = new Padding(0);
            this.labelIndentPanel.Name = "labelIndentPanel";
            this.labelIndentPanel.Size = new Size(0, 0);
            this.labelIndentPanel.TabIndex = 0;
            // 
            // label
            // 
            this.label.Font = new Font("Tahoma", 9.75F, FontStyle.Bold);
            this.label.ImeMode = ImeMode.NoControl;
            this.label.Location = new Point(0, 0);
            this.label.Margin = new Padding(0);
            this.label.Name = "label";
            this.label.Size = new Size(56, 24);
            this.label.TabIndex = 16;
            this.label.Text = "Label:";
            this.label.TextAlign = ContentAlignment.MiddleLeft;
            this.label.MouseDown += new MouseEventHandler(this.label_MouseDown);
            // 
            // indentPanel
            // 
            this.indentPanel.Location = new Point(0, 0);
            this.indentPanel.Margin = new Padding(0);
            this.indentPanel.Name = "indentPanel";
            this.indentPanel.Size = new Size(0, 0);
            this.indentPanel.TabIndex = 0;
            // 
            // basePanel
            // 
            this.basePanel.AutoSize = true;
            this.basePanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.basePanel.Controls.Add(this.indentPanel);
            this.basePanel.Controls.Add(this.controlBasePanel);
            this.basePanel.Location = new Point(0, 0);
            this.basePanel.Margin = new Padding(0);
            this.basePanel.Name = "basePanel";
            this.basePanel.Size = new Size(78, 40);
            this.basePanel.TabIndex = 2;
            this.basePanel.WrapContents = false;
            // 
            // controlBasePanel
            // 
            this.controlBasePanel.AutoSize = true;
            this.controlBasePanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.controlBasePanel.Controls.Add(this.labelBasePanel);
            this.controlBasePanel.Controls.Add(this.fieldBasePanel);
            this.controlBasePanel.FlowDirection = FlowDirection.TopDown;
            this.controlBasePanel.Location = new Point(0, 0);
            this.controlBasePanel.Margin = new Padding(0);
            this.controlBasePanel.Name = "controlBasePanel";
            this.controlBasePanel.Size = new Size(78, 40);
            this.controlBasePanel.TabIndex = 2;
            this.controlBasePanel.WrapContents = false;
            // 
            // labelBasePanel
            // 
            this.labelBasePanel.Controls.Add(this.labelIndentPanel);
            this.labelBasePanel.Controls.Add(this.label);
            this.labelBasePanel.Controls.Add(this.buttonPolarity);
            this.labelBasePanel.Location = new Point(0, 0);
            this.labelBasePanel.Margin = new Padding(0);
            this.labelBasePanel.Name = "labelBasePanel";
            this.labelBasePanel.Size = new Size(78, 24);
            this.labelBasePanel.TabIndex = 3;
            // 
            // buttonPolarity
            // 
            this.buttonPolarity.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonPolarity.BackColor = SystemColors.Control;
            this.buttonPolarity.FlatStyle = FlatStyle.Popup;
            this.buttonPolarity.ImageIndex = 0;
            this.buttonPolarity.Location = new Point(44, 0);
            this.buttonPolarity.Margin = new Padding(0);
            this.buttonPolarity.Name = "buttonPolarity";
            this.buttonPolarity.Size = new Size(16, 16);
            this.buttonPolarity.TabIndex = 17;
            this.buttonPolarity.UseVisualStyleBackColor = false;
            // 
            // fieldBasePanel
            // 
            this.fieldBasePanel.AutoSize = true;
            this.fieldBasePanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.fieldBasePanel.Controls.Add(this.fieldIndentPanel);
            this.fieldBasePanel.Controls.Add(this.field);
            this.fieldBasePanel.Location = new Point(0, 24);
            this.fieldBasePanel.Margin = new Padding(0);
            this.fieldBasePanel.Name = "fieldBasePanel";
            this.fieldBasePanel.Size = new Size(48, 16);
            this.fieldBasePanel.TabIndex = 3;
            this.fieldBasePanel.WrapContents = false;
            // 
            // field
            // 
            this.field.AutoSize = true;
            this.field.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.field.FocusedField.BorderStyle = BorderStyle.Fixed3D;
            this.field.FocusedField.Enabled = true;
            this.field.FocusedField.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.field.FocusedField.Location = new Point(-120, -24);
            this.field.FocusedField.Margin = new Padding(0, 0, 0, 0);
            this.field.FocusedField.Name = "TextBoxNumericField";
            this.field.FocusedField.ReadOnly = false;
            this.field.FocusedField.Size = new Size(120, 24);
            this.field.FocusedField.TabIndex = 1;
            this.field.FocusedField.ToggledNumericKeyPadButton = false;
            this.field.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.field.Location = new Point(0, 0);
            this.field.Margin = new Padding(0);
            this.field.Name = "field";
            this.field.Size = new Size(48, 16);
            this.field.TabIndex = 1;
            this.field.UnfocusedLabel.BackColor = SystemColors.Control;
            this.field.UnfocusedLabel.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.field.UnfocusedLabel.ImageKey = "KeypadIcon";
            this.field.UnfocusedLabel.Location = new Point(0, 0);
            this.field.UnfocusedLabel.Margin = new Padding(0);
            this.field.UnfocusedLabel.Name = "unfocusedLabel";
            this.field.UnfocusedLabel.Size = new Size(48, 16);
            this.field.UnfocusedLabel.TabIndex = 0;
            this.field.UnfocusedLabel.TextAlign = ContentAlignment.MiddleRight;
            this.field.UnfocusedLabel.TextIconMargin = 6;
            // 
            // imageListPolarity
            // 
            this.imageListPolarity.ImageStream = ((ImageListStreamer)(resources.GetObject("imageListPolarity.ImageStream")));
            this.imageListPolarity.TransparentColor = Color.White;
            this.imageListPolarity.Images.SetKeyName(0, "PolarityPlusMinus.bmp");
            this.imageListPolarity.Images.SetKeyName(1, "PolarityPlus.bmp");
            this.imageListPolarity.Images.SetKeyName(2, "PolarityMinus.bmp");
            // 
            // TopLabeledFocusReactiveTextBoxNumericPolarityField
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.basePanel);
            this.Name = "TopLabeledFocusReactiveTextBoxNumericPolarityField";
            this.Size = new Size(78, 40);
            this.basePanel.ResumeLayout(false);
            this.basePanel.PerformLayout();
            this.controlBasePanel.ResumeLayout(false);
            this.controlBasePanel.PerformLayout();
            this.labelBasePanel.ResumeLayout(false);
            this.fieldBasePanel.ResumeLayout(false);
            this.fieldBasePanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
