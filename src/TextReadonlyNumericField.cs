/*
 * Presents a numeric value as a read-only label while meeting the ITextField and
 * ITextFieldWithKeypad contracts, so code written against those interfaces can hold it like an
 * editable field. Every interface event has empty add and remove accessors. Every focus, editing
 * and clipboard method here does nothing or returns a fixed value, so the control never reacts to
 * input through the interface. The constructor runs InitializeComponent first and then builds a
 * NumericTextFieldCoordinator around this instance, which Coordinator exposes. Of the setters
 * shown, only Enabled's takes effect.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Agilent.BELDEREX.GuiModels
{
    public class TextReadonlyNumericField : MouseBehaviorRoutedLabel, ITextFieldWithKeypad
    {
        private NumericTextFieldCoordinator coordinator;
        private System.ComponentModel.IContainer components;

        #region event, delegate

        /// <summary>
        /// Handlers passed to this and every following interface event are discarded, so
        /// subscribing or unsubscribing never fails but no handler is ever called.
        /// </summary>
        event EventHandler ITextFieldWithKeypad.ButtonClick
        {
            add { }
            remove { }
        }

        event EventHandler ITextField.Enter
        {
            add { }
            remove { }
        }

        event EventHandler ITextField.Leave
        {
           add { }
           remove { }
        }

        event EventHandler ITextField.Applied
        {
            add { }
            remove { }
        }

        event System.ComponentModel.CancelEventHandler ITextField.Validating
        {
            add { }
            remove { }
        }

        event MouseEventHandler ITextField.MouseWheel
        {
            add { }
            remove { }
        }

        event KeyEventHandler ITextField.KeyDown
        {
            add { }
            remove { }
        }

        event KeyPressEventHandler ITextField.KeyPress
        {
            add { }
            remove { }
        }

        event EventHandler ITextField.TextChanged
        {
            add { }
            remove {}
        }

        event EventHandler ITextField.ItemSelected
        {
            add { }
            remove {}
        }

        #endregion

        #region property

        #region ReadOnly

        /// <summary>
        /// Always reports true, and the setter ignores its value, so a caller using the interface
        /// cannot make the field editable.
        /// </summary>
        bool ITextField.ReadOnly
        {
            get { return true; }
            set{}
        }

        #endregion // ReadOnly

        /// <summary>
        ///  return the numreic text field coordination object
        /// </summary>
        public INumericTextFieldCoordinator Coordinator
        {
            get { return coordinator; }
        }

        #region ApplyBehavior

        /// <summary>
        ///  return the behavior when the Lose Focus event is executed.
        /// </summary>
        public TextFieldApplyBehavior ApplyBehavior
        {
            // Fixed at FocusNext and assignments are dropped, including the one
            // TopLabeledTextReadonlyNumericField makes in its InitializeComponent.
            get { return TextFieldApplyBehavior.FocusNext; }
            set { }
        }

        #endregion // ApplyBehavior

        #region interal

        #region Control

        Control ITextField.Control
        {
            get { return this; }
        }


        #endregion // Control

        #region ParentForm

        /// <summary>
        /// Always null through the interface, even when the control sits on a form, so callers must
        /// cope with a null form.
        /// </summary>
        Form ITextField.ParentForm
        {
            get { return null; }
        }


        #endregion // ParentForm

        #region Enabled

        /// <summary>
        /// Forwards to the control's own Enabled, so this is the one interface setting that changes
        /// state.
        /// </summary>
        bool ITextField.Enabled
        {
            get { return this.Enabled; }
            set { this.Enabled = value; }
        }


        #endregion // Enabled

        #region Visible

        bool ITextField.Visible
        {
            get { return this.Visible; }
        }

        #endregion // Visible
        #endregion // internal

        #endregion // property

        #region constructor
        
        public TextReadonlyNumericField()
        {
            InitializeComponent();
            // Created after InitializeComponent, so the coordinator receives an already
            // initialised control; Coordinator returns this same instance from then on, since
            // nothing reassigns the field.
            coordinator = new NumericTextFieldCoordinator(this);
        }

        #endregion // constructor
      
        #region method

        #region Focus

        /// <summary>
        /// Reports that focus was not taken, without trying to move it.
        /// </summary>
        bool ITextField.Focus()
        {
            return false;
        }

        #endregion // Focus

        #region Validate

        /// <summary>
        /// This and the cursor, clipboard and clear methods below have empty bodies, so calls
        /// through ITextField leave the text and the clipboard untouched.
        /// </summary>
        void ITextField.ValidateValue()
        {
        }

        #endregion // Validate

        #region Highlight

        void ITextField.Highlight()
        {
        }

        #endregion // Highlight

        #region MoveCursol

        void ITextField.MoveCursol(int step)
        {
        }

        #endregion // MoveCursol

        #region Cut

        void ITextField.Cut()
        {
        }

        #endregion // Cut

        #region Copy

        void ITextField.Copy()
        {
        }
        #endregion // Copy

        #region Paste

        void ITextField.Paste()
        {
        }
        #endregion // Paste

        #region Clear

        void ITextField.Clear()
        {
        }

        #endregion // Clear

        #region SetCandidates

        /// <summary>
        /// The array is never read, so null or empty input is accepted like any other.
        /// </summary>
        void ITextField.SetCandidates(string[] candidates)
        {
        }

        #endregion // SetCandidates

        #endregion // method
        
        #region Dispose
        
        /// <summary>
        /// components is never assigned in this class, so only the base disposal does any work.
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

        private void InitializeComponent()
        {
        }   

        #endregion
    }
}
