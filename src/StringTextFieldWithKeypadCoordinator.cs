/*
 * Adds a button to the string field that opens a numeric keypad dialog. A click focuses the field
 * and uses the assigned keypad, or a default one. KeypadOpen and KeypadClosed are raised around
 * the modal dialog, and the text is committed when the keypad reports Enter.
 */
using System;
using System.Windows.Forms;
using Agilent.BELDEREX.Nls;
using Agilent.BELDEREX.DataModels; //シンクライアント対応

namespace Agilent.BELDEREX.GuiModels
{
    public class StringTextFieldWithKeypadCoordinator :
            StringTextFieldCoordinator,
            IStringTextFieldWithKeypadCoordinator
    {
        #region Member
        /// <summary>
        /// Null until SetKeypad supplies a keypad or the first click fetches the default; SetKeypad
        /// ignores null.
        /// </summary>
        NumericKeyPad myKeypad;
        ITextFieldWithKeypad textFieldWithPad;
        //シンクライアント対応
        private EventHandler onKeypadOpen;
        private EventHandler onKeypadClosed;
        #endregion

        public StringTextFieldWithKeypadCoordinator(ITextFieldWithKeypad textField)
            : base(textField)
        {
            textFieldWithPad = textField;
            textFieldWithPad.ButtonClick += textField_ButtonClick;

            //シンクライアント対応
            this.onKeypadOpen = Fallback;
            this.onKeypadClosed = Fallback;
        }
        //シンクライアント対応
        #region Public Events
        public event EventHandler KeypadOpen
        {
            add { onKeypadOpen += value; }
            remove { onKeypadOpen -= value; }
        }

        public event EventHandler KeypadClosed
        {
            add { onKeypadClosed += value; }
            remove { onKeypadClosed -= value; }
        }
        #endregion



        #region IStringTextFieldWithKeypadCoordinator メンバ


        public void SetKeypad(NumericKeyPad keypad)
        {
            if (keypad != null)
                myKeypad = keypad;
        }

        #endregion

        private void textField_ButtonClick(object sender, EventArgs e)
        {
            textFieldWithPad.Focus();
            // The keypad opens only if the field actually took focus.
            if (textFieldWithPad.Focused)
            {
                if (myKeypad == null)
                {
                    myKeypad = NumericTextFieldCoordinator.GetDefaultKeypad();
                }
                myKeypad.ParentField = textFieldWithPad; // added for Keypad - KeypadComboBox binding (Dec/07/2006)
                //シンクライアント対応
                // わかりやすさのため、Openしてからダイアログの表示にした。
                onKeypadOpen(this, EventArgs.Empty);
                myKeypad.ShowDialog();
                //シンクライアント対応
                onKeypadClosed(this, EventArgs.Empty);

                // Focus is set again after the modal dialog closes, before the text is committed.
                textField.Focus();

                if (myKeypad.EnterPressed)
                {
                    try
                    {
                        // Any exception from committing is swallowed, so it does not leave the
                        // click handler.
                        textFieldWithPad.ValidateValue();
                    }
                    catch
                    {

                    }
                }

            }
        }

    }
}
