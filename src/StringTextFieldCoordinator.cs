/*
 * Binds an ITextField to an IStringProxy, so the field shows the proxy's value and user edits are
 * written back to it. Text is first passed to the script preprocessor. If it unescapes as a
 * script, the proxy gets a script; otherwise it gets the unescaped literal value. Reading back
 * reverses this and stores the shown text in currentValue, the baseline for spotting edits and for
 * Escape to restore. Entering the field attaches the rotary knob and itemizer and fills the
 * itemizer with candidates or edit commands; leaving detaches them and remembers the itemizer
 * page. On the Validating path, errors become validation errors that cancel the event; elsewhere
 * they go to the messenger.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Agilent.BELDEREX.DataModels;
using Agilent.BELDEREX.Nls;
using KeyControl;

namespace Agilent.BELDEREX.GuiModels
{
    public class StringTextFieldCoordinator : FieldCoordinator, IStringTextFieldCoordinator
    {
        /// <summary>
        /// Labels of the edit commands shown in the itemizer; Item_Selected compares the selected
        /// item's text against these same strings to decide which command to run.
        /// </summary>
        private const string Cut = "Cut";
        private const string Copy = "Copy";
        private const string Paste = "Paste";
        private const string Clear = "Clear";
        private const string SelectAll = "Select All";

        /// <summary>
        /// Offered when the field is read-only: only the commands that leave the text unchanged.
        /// </summary>
        private static readonly string[] copyGroup = {Copy, SelectAll};
        /// <summary>
        /// Offered when the field is editable and the proxy returns no candidates.
        /// </summary>
        private static readonly string[] editGroup = {Cut, Copy, Paste, Clear, SelectAll};


        protected ITextField textField;
        private IStringProxy proxy;
        /// <summary>
        /// Escaped text last written into the field from the proxy; edits are found by comparing
        /// the field text with it, and Escape restores it.
        /// </summary>
        private string currentValue;
        private IScriptPreprocessor scriptPreprocessor;
        private IItemizer itemizer;
        /// <summary>
        /// Itemizer page saved on Leave and restored on Enter; reset to 1 whenever the candidates
        /// change.
        /// </summary>
        private int pageOfItemizer;
        /// <summary>
        /// Set only by NotifyMessage(string), so ClearMessage sends an empty message only when a
        /// string message is on display.
        /// </summary>
        private bool msgNotified;
        private string message;

        #region Public Events
        /// <summary>
        /// The constructor sets each of these to Fallback, so they are never null and are raised
        /// without a null check.
        /// </summary>
        protected EventHandler onGotFocus;
        protected EventHandler onLostFocus;
        protected EventHandler onValueChanged;
        protected KeyEventHandler onKeyDown;
        protected EventHandler onTextChanged;

        public event EventHandler GotFocus
        {
            add { onGotFocus += value; }
            remove { onGotFocus -= value; }
        }

        public event EventHandler LostFocus
        {
            add { onLostFocus += value; }
            remove { onLostFocus -= value; }
        }

        public event EventHandler ValueChanged
        {
            add { onValueChanged += value; }
            remove { onValueChanged -= value; }
        }

        public event KeyEventHandler KeyDown
        {
            add { onKeyDown += value; }
            remove { onKeyDown -= value; }
        }

        public event EventHandler TextChanged
        {
            add { onTextChanged += value; }
            remove { onTextChanged -= value; }
        }
        #endregion

        #region Public IStringTextFieldCoordinator Member
        IStringProxy IStringTextFieldCoordinator.Proxy
        {
            get { return proxy; }
            set
            {
                // The old proxy is unsubscribed first so its changes stop refreshing this field.
                if (proxy != null)
                {
                    proxy.ValueChanged -= Value_Changed;
                    proxy.CandidatesChanged -= Candidates_Changed;
                }
                // A null value installs an empty StringProxy without subscribing or refreshing, so
                // the field keeps its current text; a real proxy is subscribed and read into the
                // field at once.
                if (value == null)
                {
                    proxy = new StringProxy();
                    return;
                }
                proxy = value;
                proxy.ValueChanged += Value_Changed;
                proxy.CandidatesChanged += Candidates_Changed;
                UpdateFieldText();
            }
        }

        IScriptPreprocessor IStringTextFieldCoordinator.ScriptPreprocessor
        {
            get { return scriptPreprocessor; }
            // A null value is replaced by NullScriptPreProcessor, so the escape and unescape calls
            // need no null checks.
            set { scriptPreprocessor = value == null ? new NullScriptPreProcessor() : value; }
        }
        #endregion

        #region Public ITextFieldCoordinator Member
        IMessenger ITextFieldCoordinator.Messenger
        {
            get { return Messenger; }
            // A null value is ignored and the previous messenger is kept.
            set { if (value != null) Messenger = value; }
        }

        IItemizer ITextFieldCoordinator.Itemizer
        {
            get { return itemizer; }
            // A null value is ignored and the previous itemizer is kept.
            set { if (value != null) itemizer = value; }
        }

        string ITextFieldCoordinator.FieldText
        {
            get { return textField.Text; }
        }

        bool ITextFieldCoordinator.FieldEnabled
        {
            get { return textField.Enabled; }
            set { textField.Enabled = value; }
        }

        bool ITextFieldCoordinator.FieldFocused
        {
            get { return textField.Focused; }
        }

        bool ITextFieldCoordinator.FocusField()
        {
            return textField.Focus();
        }

        /// <summary>
        /// Commits only when the field text differs from currentValue, then raises ValueChanged. If
        /// the proxy rejects the text, SetScript reports and rethrows, so neither ValueChanged nor
        /// ClearMessage runs.
        /// </summary>
        public void ValidateField()
        {
            if (currentValue != textField.Text)
            {
                SetScript(textField.Text);
                onValueChanged(this, EventArgs.Empty);
            }
            ClearMessage();
        }
        #endregion

        /// <summary>
        /// Hooks the field's focus, validation, key and text events, then gives every collaborator
        /// a default object so later code can call them without null checks.
        /// </summary>
        public StringTextFieldCoordinator(ITextField textField)
            : base(textField.Control)
        {
            if (textField == null) throw new ArgumentNullException();
            this.textField = textField;
            this.textField.Enter += EnableCoordinator;
            this.textField.Leave += DisableCoordinator;
            this.textField.Validating += ValidateValue;
            this.textField.KeyDown += TextField_KeyDown;
            this.textField.KeyPress += textField_KeyPress;
            this.textField.TextChanged += textField_TextChanged;

            proxy = new StringProxy();
            currentValue = string.Empty;
            scriptPreprocessor = new NullScriptPreProcessor();
            itemizer = new ItemizerBase();
            pageOfItemizer = 1;
            msgNotified = false;
            message = string.Empty;

            this.onGotFocus = Fallback;
            this.onLostFocus = Fallback;
            this.onValueChanged = Fallback;
            this.onKeyDown = Fallback;
            this.onTextChanged = Fallback;
        }

        #region Protected Method
        protected override Control GetFieldControl()
        {
            return textField.Control;
        }

        /// <summary>
        /// RotaryKnobClickedに対する対処。
        /// </summary>
        /// <param name="sender">ロータリーノブ</param>
        /// <param name="e"></param>
        protected override void OnRotaryKnobClicked(object sender, EventArgs e)
        {
            textField.ValidateValue();
        }

        /// <summary>
        /// RotaryKnobSteppedRightに対する対処。
        /// </summary>
        /// <param name="sender">ロータリーノブ</param>
        /// <param name="e"></param>
        protected override void OnRotaryKnobSteppedRight(object sender, RotaryKnob.StepEventArgs e)
        {
                        textField.MoveCursol((int)e.Step);
        }

        /// <summary>
        /// RotaryKnobSteppedLeftに対する対処。
        /// </summary>
        /// <param name="sender">ロータリーノブ</param>
        /// <param name="e"></param>
        protected override void OnRotaryKnobSteppedLeft(object sender, RotaryKnob.StepEventArgs e)
        {
            // Negating the step turns the same count into a leftward move; a step of 3 becomes -3.
            textField.MoveCursol(-(int)e.Step);
        }
        #endregion

        #region Private Method - Logic
        /// <summary>
        /// Same as ValidateField, but failures are recorded through SetValidationError instead of
        /// the messenger and still propagate, so the Validating handler can cancel.
        /// </summary>
        private void ValidateFieldForValidating()
        {
            if (currentValue != textField.Text)
            {
                SetScriptForValidating(textField.Text);
                onValueChanged(this, EventArgs.Empty);
            }
            ClearMessage();
        }

        /// <summary>
        /// Writes the text to the proxy, then reads it back so the field shows what the proxy now
        /// holds; failures are reported and rethrown so the caller skips ValueChanged.
        /// </summary>
        private void SetScript(string text)
        {
            try
            {
                SetScriptInternal(text);
                UpdateFieldText();
            }
            catch (NlsException e)
            {
                NotifyMessage(e);
                throw e;
            }
            catch (Exception e)
            {
                NotifyMessage(e);
                throw e;
            }
        }

        private void SetScriptForValidating(string text)
        {
            try
            {
                SetScriptInternal(text);
                UpdateFieldTextForValidating();
            }
            catch (NlsException e)
            {
                SetValidationError(e);
                throw e;
            }
            catch (Exception e)
            {
                SetValidationError(e);
                throw e;
            }
        }

        /// <summary>
        /// A null result from UnescapeAsNonLiteral means the text is not a script, so it is stored
        /// as a literal value instead.
        /// </summary>
        private void SetScriptInternal(string text)
        {
            string script = scriptPreprocessor.UnescapeAsNonLiteral(text);
            if (script == null)
            {
                SetValue(text);
                return;
            }
            proxy.SetScript(script);
        }

        private void SetValue(string text)
        {
            proxy.SetValue(scriptPreprocessor.UnescapeAsLiteral(text));
        }


        /// <summary>
        /// Read errors are reported but not rethrown, so a refresh started by the proxy's
        /// ValueChanged or by the Proxy setter does not throw back into them.
        /// </summary>
        private void GetScript()
        {
            try
            {
                GetScriptInternal();
            }
            catch (NlsException e)
            {
                NotifyMessage(e);
            }
            catch (Exception e)
            {
                NotifyMessage(e);
            }
        }

        private void GetScriptForValidating()
        {
            try
            {
                GetScriptInternal();
            }
            catch (NlsException e)
            {
                SetValidationError(e);
            }
            catch (Exception e)
            {
                SetValidationError(e);
            }
        }

        /// <summary>
        /// Mirrors SetScriptInternal: when the proxy has no script (null), its escaped literal
        /// value is shown. Storing the same text in currentValue means the next validation sees no
        /// change until the user edits.
        /// </summary>
        private void GetScriptInternal()
        {
            string script = proxy.GetScript();
            if (script == null)
            {
                GetValue();
                return;
            }
            textField.Text = currentValue = scriptPreprocessor.EscapeAsNonLiteral(script);
            textField.Highlight();
        }

        private void GetValue()
        {
            string text = proxy.GetValue();
            textField.Text = currentValue = scriptPreprocessor.EscapeAsLiteral(text);
            textField.Highlight();
        }


        private string[] GetCandidates()
        {
            return proxy.GetCandidates();
        }
        #endregion

        #region Private Method - Update
        private void UpdateFieldText()
        {
            GetScript();
        }

        private void UpdateFieldTextForValidating()
        {
            GetScriptForValidating();
        }
        #endregion

        #region Private Method - Message
        private void ShowMessage()
        {
            NotifyMessage(message);
        }

        private void NotifyMessage(NlsException e)
        {
            Messenger.Notify(e);
        }
        private void NotifyMessage(Exception e)
        {
            Messenger.Notify(e);
        }
        /// <summary>
        /// Only this overload sets msgNotified, so messages sent as exceptions are not cleared by
        /// ClearMessage.
        /// </summary>
        private void NotifyMessage(string message)
        {
            this.message = message;
            Messenger.Notify(message);
            msgNotified = true;
        }
        private void ClearMessage()
        {
            if (msgNotified)
            {
                Messenger.Notify(string.Empty);
                msgNotified = false;
            }
        }
        #endregion

        #region Private Method - Itemizer
        /// <summary>
        /// The page is set before the items. A read-only field gets copyGroup; an editable field
        /// with candidates {"A","B"} lists A and B; with an empty array it lists the five edit
        /// commands. The field always receives the raw candidate array.
        /// </summary>
        private void ShowCandidates()
        {
            // Set Items of itemizer.
            string[] candidates = GetCandidates();
            itemizer.CurrentPage = pageOfItemizer;
            itemizer.Items = textField.ReadOnly ? copyGroup : candidates.Length == 0 ? editGroup : candidates;
            textField.SetCandidates(candidates);
        }

        /// <summary>
        /// The page is saved before the items are cleared so the next ShowCandidates opens on the
        /// same page.
        /// </summary>
        private void HideCandidates()
        {
            pageOfItemizer = itemizer.CurrentPage;
            itemizer.Items = null;
        }
        #endregion

        #region Private Method - Event
        /// <summary>
        /// Item_Selected is subscribed only between Enter and Leave, so itemizer selections reach
        /// this field only while it is active.
        /// </summary>
        private void Activate()
        {
            AttachRotaryKnob();
            itemizer.ItemSelected += Item_Selected;
            ShowCandidates();
        }

        private void InActivate()
        {
            DetachRotaryKnob();
            itemizer.ItemSelected -= Item_Selected;
            HideCandidates();
            ClearMessage();
        }
        #endregion

        #region Private EventHandler
        private void EnableCoordinator(object sender, EventArgs e)
        {
            Activate();
            onGotFocus(this, e);
        }

        private void DisableCoordinator(object sender, EventArgs e)
        {
            InActivate();
            onLostFocus(this, e);
        }

        /// <summary>
        /// Called after an itemizer pick. SetScript has already sent any error to the messenger, so
        /// here a failure only highlights the text and nothing is cancelled.
        /// </summary>
        private void ValidateValue()
        {

            try
            {
                ValidateField();
            }
            catch (Exception) // catch thrown Exception
            {
                textField.Highlight();
            }
        }

        /// <summary>
        /// A failure cancels the Validating event, which in WinForms keeps focus in the field, and
        /// highlights the text for correction.
        /// </summary>
        private void ValidateValue(object sender, CancelEventArgs e)
        {
            try
            {
                ValidateFieldForValidating();
            }
            catch (Exception) // catch thrown Exception
            {
                e.Cancel = true;
                textField.Highlight();
            }
        }

        private void TextField_KeyDown(object sender, KeyEventArgs e)
        {
            onKeyDown(this, e);
        }

        private void textField_TextChanged(object sender, EventArgs e)
        {
            onTextChanged(this, e);
        }

        private void textField_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Escape discards the edit by restoring currentValue; setting Handled stops the
            // control from processing the key further.
            if (e.KeyChar == (char)Keys.Escape)
            {
                textField.Text = currentValue;
                textField.Highlight();
                e.Handled = true;
            }
        }
        private void Value_Changed(object sender, EventArgs e)
        {
            UpdateFieldText();
        }

        private void Candidates_Changed(object sender, EventArgs e)
        {
            // New candidates start on page 1; the itemizer is refilled only while this field has
            // focus, otherwise the next Enter shows them.
            pageOfItemizer = 1;
            if (textField.Focused)
            {
                ShowCandidates();
            }
        }

        /// <summary>
        /// A pick that matches a candidate is put in the field and committed at once; any other
        /// item is run as an edit command by its label, and unknown labels are ignored. Candidates
        /// are checked first, so a candidate spelled like a command label is committed, not run.
        /// </summary>
        private void Item_Selected(object sender, EventArgs e)
        {
            if (itemizer.SelectedItems == null || itemizer.SelectedItems.Length <= 0)
                return;
            string item = itemizer.SelectedItems[0].ToString();
            string[] items = GetCandidates();
            if (Array.IndexOf(items, item) >= 0)
            {
                textField.Text = item;
                ValidateValue();
                return;
            }
            switch (item)
            {
                case Cut:
                    textField.Cut();
                    break;
                case Copy:
                    textField.Copy();
                    break;
                case Paste:
                    textField.Paste();
                    break;
                case Clear:
                    textField.Clear();
                    break;
                case SelectAll:
                    textField.Highlight();
                    break;
            }
        }
        #endregion

        #region Private Method  -  Declaration
        /// <summary>
        /// Do nothing but indispensable for EventHandler.
        /// </summary>
        /// <param name="args"></param>
        protected static void Fallback(object sender, EventArgs args)
        {
        }

        /// <summary>
        /// Overload matching KeyEventHandler, used to seed onKeyDown.
        /// </summary>
        protected static void Fallback(object sender, KeyEventArgs args)
        {
        }
        #endregion
    }
}
