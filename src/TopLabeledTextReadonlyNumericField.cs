/*
 * Shows a read-only numeric value under a bold label, with one left indent for the whole control
 * and another for the value row. Layout uses docking instead of flow panels. basePanel fills the
 * control, with indentPanel docked left. controlBasePanel fills the rest, with label docked on
 * top. fieldBase fills the space below the label, with fieldIndentPanel docked left and the
 * TextReadonlyNumericField filling what remains. Indent and FieldIndent are the widths of the two
 * spacer panels and are also exposed as a pair through IIndentedControl. No events are exposed,
 * and the label has no mouse handler.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Agilent.BELDEREX.GuiModels
{
    public class TopLabeledTextReadonlyNumericField : MouseBehaviorRoutedUserControl, IIndentedControl
    {
        #region member

        private IContainer components;
        private MouseBehaviorRoutedPanel basePanel;
        private MouseBehaviorRoutedPanel controlBasePanel;
        private MouseBehaviorRoutedPanel fieldBase;
        private MouseBehaviorRoutedPanel fieldIndentPanel;
        private MouseBehaviorRoutedLabel label;
        private MouseBehaviorRoutedPanel indentPanel;
        private TextReadonlyNumericField field;

        #endregion

        #region constructor
        
        public TopLabeledTextReadonlyNumericField()
        {
            InitializeComponent();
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
        /// Returns the read-only field itself; unlike the focus-reactive wrappers there is no inner
        /// focused control.
        /// </summary>
        public TextReadonlyNumericField Field
        {
            get
            {
                return this.field;
            }
        }

        public Font FieldFont
        {
            get
            {
                return field.Font;
            }
            set
            {
                field.Font = value;
            }
        }

        public ContentAlignment FieldTextAlign
        {
            get
            {
                return field.TextAlign;
            }
            set
            {
                field.TextAlign = value;
            }
        }

        /// <summary>
        /// Sizes fieldBase, the panel that holds the field indent spacer and the field, rather than
        /// the field control.
        /// </summary>
        public Size FieldSize
        {
            get
            {
                return this.fieldBase.Size;
            }
            set
            {
                this.fieldBase.Size = value;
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

        /// <summary>
        /// The field's right padding. Padding is a struct, so the setter copies it, changes Right
        /// and assigns it back; changing the copy alone would not reach the field. For example,
        /// padding (2,0,0,0) with FieldBreak = 8 becomes (2,0,8,0).
        /// </summary>
        public int FieldBreak
        {
            get
            {
                return this.field.Padding.Right;
            }
            set
            {
                Padding padding = this.field.Padding;
                padding.Right = value;
                this.field.Padding = padding;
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

        System.Windows.Forms.Control IIndentedControl.Control
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Null throws ArgumentNullException; entries apply by position, so {15} changes only
        /// Indent, and extra entries are ignored.
        /// </summary>
        void IIndentedControl.SetIndents(int[] indents)
        {
            if (indents == null)
            {
                throw new ArgumentNullException();
            }
            if (indents.Length > 0)
            {
                SetIndent(indents[0]);
            }
            if (indents.Length > 1)
            {
                SetFieldIndent(indents[1]);
            }
        }

        #endregion
        
        #region method

        private int[] GetIndents()
        {
            // The same order SetIndents consumes, so the result can be passed back unchanged.
            return new int[] { indentPanel.Size.Width, fieldIndentPanel.Size.Width };
        }
        
        private int GetIndent()
        {
            return indentPanel.Size.Width;
        }
        
        private void SetIndent(int indent)
        {
            // Only the width matters; the panel is docked left, so its height follows the parent.
            indentPanel.Size = new System.Drawing.Size(indent, indentPanel.Height);
        }
        
        private int GetFieldIndent()
        {
            return fieldIndentPanel.Size.Width;
        }
        
        private void SetFieldIndent(int indent)
        {
            fieldIndentPanel.Size = new System.Drawing.Size(indent, fieldIndentPanel.Height);
        }
        
        #endregion
        
        #region Dispose
        
        /// <summary>
        /// components is never assigned here, so only base disposal runs.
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
        /// Each Fill control is added to its parent before its Left or Top sibling. WinForms docks
        /// children in reverse collection order, so the later sibling claims its edge first and the
        /// Fill control takes what remains. The ApplyBehavior assignment below is discarded by the
        /// field's empty setter. Both spacers start 0 wide, so there is no indent until one is set.
        /// </summary>
        private void InitializeComponent()
        {
            this.basePanel = new MouseBehaviorRoutedPanel();
            this.controlBasePanel = new MouseBehaviorRoutedPanel();
            this.fieldBase = new MouseBehaviorRoutedPanel();
            this.field = new TextReadonlyNumericField();
            this.fieldIndentPanel = new MouseBehaviorRoutedPanel();
            this.label = new MouseBehaviorRoutedLabel();
            this.indentPanel = new MouseBehaviorRoutedPanel();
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
            this.basePanel.TabIndex = 2;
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
            this.field.ApplyBehavior = Agilent.BELDEREX.GuiModels.TextFieldApplyBehavior.FocusNext;
            this.field.Dock = System.Windows.Forms.DockStyle.Fill;
            this.field.Location = new System.Drawing.Point(0, 0);
            this.field.Margin = new System.Windows.Forms.Padding(0);
            this.field.Name = "field";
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
            // TopLabeledTextReadonlyNumericField
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.basePanel);
            this.Name = "TopLabeledTextReadonlyNumericField";
            this.Size = new System.Drawing.Size(175, 50);
            this.basePanel.ResumeLayout(false);
            this.controlBasePanel.ResumeLayout(false);
            this.fieldBase.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
