/*
 * Pairs a bold label with a focus-reactive iconic numeric text box beneath it. Three levels of
 * flow panels do the layout: indentPanel then controlBasePanel across, label over fieldBasePanel
 * down, and fieldIndentPanel then the field across. Indent and FieldIndent are the widths of the
 * two spacer panels, and they are also read and written as a pair through IIndentedControl.
 * Reacting and Reacted are not stored here; subscriptions go straight to the inner field. A mouse
 * press on the label focuses the field, whose unfocused label is set up with the keypad icon.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Agilent.BELDEREX.GuiModels
{
    public class TopLabeledFocusReactiveTextBoxNumericField : MouseBehaviorRoutedUserControl, IIndentedControl, IFocusReactiveControl
    {
        #region member
        
        private IContainer components;
        private Panel fieldIndentPanel;
        private MouseBehaviorRoutedLabel label;
        private Panel indentPanel;
        private MouseBehaviorRoutedFlowLayoutPanel basePanel;
        private MouseBehaviorRoutedFlowLayoutPanel controlBasePanel;
        private MouseBehaviorRoutedFlowLayoutPanel fieldBasePanel;
        private FocusReactiveIconicTextBoxNumericField field;
        
        #endregion
        
        #region constructor
        
        public TopLabeledFocusReactiveTextBoxNumericField()
        {
            InitializeComponent();
        }
        
        #endregion

        #region event
        
        /// <summary>
        /// The handler is added to the field that is current at subscription time, so replacing
        /// FocusReactiveField afterwards leaves it attached to the old field.
        /// </summary>
        public event EventHandler Reacting
        {
            add { field.Reacting += value; }
            remove { field.Reacting -= value; }
        }

        
        public event EventHandler Reacted
        {
            add { field.Reacted += value; }
            remove { field.Reacted -= value; }
        }
        
        #endregion
        
        #region property
        
        public string LabelText
        {
            get
            {
                return label.Text;
            }
            set
            {
                label.Text = value;
            }
        }

        public Font LabelFont
        {
            get
            {
                return label.Font;
            }
            set
            {
                label.Font = value;
            }
        }

        public Size LabelSize
        {
            get
            {
                return label.Size;
            }
            set
            {
                label.Size = value;
            }
        }

        public ContentAlignment LabelTextAlign
        {
            get
            {
                return label.TextAlign;
            }
            set
            {
                label.TextAlign = value;
            }
        }

        public int Indent
        {
            get
            {
                return GetIndent();
            }
            set
            {
                SetIndent(value);
            }
        }

        /// <summary>
        /// Returns the editable text box inside the wrapper; InitializeComponent leaves it with
        /// ReadOnly false and Enabled true.
        /// </summary>
        public TextBoxNumericField Field
        {
            get
            {
                return this.field.FocusedField;
            }
        }

        /// <summary>
        /// Content visibility makes the designer set properties on the existing field, as
        /// InitializeComponent does for FocusedField and UnfocusedLabel, instead of creating a new
        /// one.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public FocusReactiveTextBoxNumericField FocusReactiveField
        {
            get
            {
                return this.field;
            }
            set
            {
                // The cast throws InvalidCastException unless the value is a
                // FocusReactiveIconicTextBoxNumericField. The new field takes the old one's place
                // in the layout.
                FocusReactiveIconicTextBoxNumericField old = this.field;
                this.field = (FocusReactiveIconicTextBoxNumericField)value;
                this.fieldBasePanel.Controls.Remove(old);
                this.fieldBasePanel.Controls.Add(this.field);
            }
        }

        /// <summary>
        /// Reads and writes the inner text box size; the wrapper itself is AutoSize with
        /// GrowAndShrink.
        /// </summary>
        public Size FieldSize
        {
            get
            {
                return field.FocusedField.Size;
            }
            set
            {
                field.FocusedField.Size = value;
            }
        }

        public int FieldIndent
        {
            get
            {
                return GetFieldIndent();
            }
            set
            {
                SetFieldIndent(value);
            }
        }

        #endregion

        #region interface
        
        int[] IIndentedControl.Indents
        {
            get
            {
                return GetIndents();
            }
        }

        Control IIndentedControl.Control
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Null throws; a one-element array sets only Indent, an empty array changes nothing, and
        /// any entries after the second are ignored.
        /// </summary>
        void IIndentedControl.SetIndents(int[] indents)
        {
            if(indents == null)
            {
                throw new ArgumentNullException();
            }
            if(indents.Length > 0)
            {
                SetIndent(indents[0]);
            }
            if(indents.Length > 1)
            {
                SetFieldIndent(indents[1]);
            }
        }

        #endregion
        
        #region method
        
        private int[] GetIndents()
        {
            // Returns {indent, fieldIndent}, the same order SetIndents reads, so the two
            // round-trip.
            return new int[] { indentPanel.Size.Width, fieldIndentPanel.Size.Width };
        }
        
        private int GetIndent()
        {
            return indentPanel.Size.Width;
        }
        
        private void SetIndent(int indent)
        {
            indentPanel.Size = new System.Drawing.Size(indent, indentPanel.Height);
        }
        
        private int GetFieldIndent()
        {
            return fieldIndentPanel.Size.Width;
        }
        
        private void SetFieldIndent(int indent)
        {
            // Keeps the spacer's height and changes only its width. For example, FieldIndent = 20
            // pushes the field 20 pixels right of the label's left edge.
            fieldIndentPanel.Size = new System.Drawing.Size(indent, fieldIndentPanel.Height);
        }
        
        #region view event
        
        /// <summary>
        /// Hooked to label.MouseDown in InitializeComponent.
        /// </summary>
        private void label_MouseDown(object sender, MouseEventArgs e)
        {
            this.field.Focus();
        }
        
        #endregion

        #endregion
        
        #region Dispose
        
        /// <summary>
        /// components stays null in this class, so disposal falls through to the base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// All child controls are created before any layout is suspended, and layout is resumed
        /// only after every Controls.Add, so the nested flow panels settle in a single pass. The
        /// spacers begin at zero size, so both indents start at 0. The field sits under the
        /// 24-pixel label because controlBasePanel flows top-down.
        /// </summary>
        private void InitializeComponent()
        {
            this.fieldIndentPanel = new System.Windows.Forms.Panel();
            this.label = new MouseBehaviorRoutedLabel();
            this.indentPanel = new System.Windows.Forms.Panel();
            this.basePanel = new MouseBehaviorRoutedFlowLayoutPanel();
            this.controlBasePanel = new MouseBehaviorRoutedFlowLayoutPanel();
            this.fieldBasePanel = new MouseBehaviorRoutedFlowLayoutPanel();
            this.field = new FocusReactiveIconicTextBoxNumericField();
            this.basePanel.SuspendLayout();
            this.controlBasePanel.SuspendLayout();
            this.fieldBasePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // fieldIndentPanel
            // 
            this.fieldIndentPanel.Location = new System.Drawing.Point(0, 0);
            this.fieldIndentPanel.Margin = new System.Windows.Forms.Padding(0);
            this.fieldIndentPanel.Name = "fieldIndentPanel";
            this.fieldIndentPanel.Size = new System.Drawing.Size(0, 0);
            this.fieldIndentPanel.TabIndex = 0;
            // 
            // label
            // 
            this.label.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.label.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label.Location = new System.Drawing.Point(0, 0);
            this.label.Margin = new System.Windows.Forms.Padding(0);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(100, 24);
            this.label.TabIndex = 16;
            this.label.Text = "Label :";
            this.label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label_MouseDown);
            // 
            // indentPanel
            // 
            this.indentPanel.Location = new System.Drawing.Point(0, 0);
            this.indentPanel.Margin = new System.Windows.Forms.Padding(0);
            this.indentPanel.Name = "indentPanel";
            this.indentPanel.Size = new System.Drawing.Size(0, 0);
            this.indentPanel.TabIndex = 0;
            // 
            // basePanel
            // 
            this.basePanel.AutoSize = true;
            this.basePanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.basePanel.Controls.Add(this.indentPanel);
            this.basePanel.Controls.Add(this.controlBasePanel);
            this.basePanel.Location = new System.Drawing.Point(0, 0);
            this.basePanel.Margin = new System.Windows.Forms.Padding(0);
            this.basePanel.Name = "basePanel";
            this.basePanel.Size = new System.Drawing.Size(100, 40);
            this.basePanel.TabIndex = 2;
            this.basePanel.WrapContents = false;
            // 
            // controlBasePanel
            // 
            this.controlBasePanel.AutoSize = true;
            this.controlBasePanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.controlBasePanel.Controls.Add(this.label);
            this.controlBasePanel.Controls.Add(this.fieldBasePanel);
            this.controlBasePanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.controlBasePanel.Location = new System.Drawing.Point(0, 0);
            this.controlBasePanel.Margin = new System.Windows.Forms.Padding(0);
            this.controlBasePanel.Name = "controlBasePanel";
            this.controlBasePanel.Size = new System.Drawing.Size(100, 40);
            this.controlBasePanel.TabIndex = 2;
            this.controlBasePanel.WrapContents = false;
            // 
            // fieldBasePanel
            // 
            this.fieldBasePanel.AutoSize = true;
            this.fieldBasePanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.fieldBasePanel.Controls.Add(this.fieldIndentPanel);
            this.fieldBasePanel.Controls.Add(this.field);
            this.fieldBasePanel.Location = new System.Drawing.Point(0, 24);
            this.fieldBasePanel.Margin = new System.Windows.Forms.Padding(0);
            this.fieldBasePanel.Name = "fieldBasePanel";
            this.fieldBasePanel.Size = new System.Drawing.Size(48, 16);
            this.fieldBasePanel.TabIndex = 3;
            this.fieldBasePanel.WrapContents = false;
            // 
            // field
            // 
            this.field.AutoSize = true;
            this.field.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            // 
            // 
            // 
            this.field.FocusedField.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.field.FocusedField.Enabled = true;
            this.field.FocusedField.Font = new System.Drawing.Font("Tahoma", 9F);
            this.field.FocusedField.Location = new System.Drawing.Point(-120, -24);
            this.field.FocusedField.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.field.FocusedField.Name = "TextBoxNumericField";
            this.field.FocusedField.ReadOnly = false;
            this.field.FocusedField.Size = new System.Drawing.Size(120, 24);
            this.field.FocusedField.TabIndex = 1;
            this.field.FocusedField.ToggledNumericKeyPadButton = false;
            this.field.Font = new System.Drawing.Font("Tahoma", 9F);
            this.field.Location = new System.Drawing.Point(0, 0);
            this.field.Margin = new System.Windows.Forms.Padding(0);
            this.field.Name = "field";
            this.field.Size = new System.Drawing.Size(48, 16);
            this.field.TabIndex = 1;
            // 
            // 
            // 
            this.field.UnfocusedLabel.BackColor = System.Drawing.SystemColors.Control;
            this.field.UnfocusedLabel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.field.UnfocusedLabel.ImageKey = "KeypadIcon";
            this.field.UnfocusedLabel.Location = new System.Drawing.Point(0, 0);
            this.field.UnfocusedLabel.Margin = new System.Windows.Forms.Padding(0);
            this.field.UnfocusedLabel.Name = "unfocusedLabel";
            this.field.UnfocusedLabel.Size = new System.Drawing.Size(48, 16);
            this.field.UnfocusedLabel.TabIndex = 0;
            this.field.UnfocusedLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.field.UnfocusedLabel.TextIconMargin = 6;
            // 
            // TopLabeledFocusReactiveTextBoxNumericField
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.basePanel);
            this.Name = "TopLabeledFocusReactiveTextBoxNumericField";
            this.Size = new System.Drawing.Size(100, 40);
            this.basePanel.ResumeLayout(false);
            this.basePanel.PerformLayout();
            this.controlBasePanel.ResumeLayout(false);
            this.controlBasePanel.PerformLayout();
            this.fieldBasePanel.ResumeLayout(false);
            this.fieldBasePanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
            
        }

        #endregion
    }
}
