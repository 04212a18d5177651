/*
 * A base user control for text fields. Most ITextField members are empty virtuals, and derived
 * controls override SetText, SetHighlight and FocusField to do the work. Setting Text, Highlight
 * and Focus each go through a delegate. While the window handle exists, that delegate wraps the
 * call in Control.Invoke so it runs on the control's thread; otherwise it calls the virtual
 * directly. OnHandleCreated and OnHandleDestroyed switch all three delegates together. The events
 * are redeclared with accessors that store handlers in protected fields, each seeded with an empty
 * Fallback so the fields are non-null from construction.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Agilent.BELDEREX.GuiModels
{
    /// <summary>
    /// This class is the base class of each kind of text field.
    /// By overriding SetText() method, you can set the text to
    /// the text field.
    /// </summary>
    public partial class TextFieldBase : UserControl, ITextField
    {
        TextFieldApplyBehavior applyBehavior;
        /// <summary>
        /// These three delegates are always replaced as a group, so the handle state decides
        /// whether all three marshal or none do.
        /// </summary>
        SettingTextMethod settingText;
        SelectingAllMethod selectingAll;
        FocusingMethod focusing;

        #region Event
#pragma warning disable 67
        protected EventHandler onFocusEntered;
        protected EventHandler onFocusLeft;
        protected EventHandler onApplied;
        protected CancelEventHandler onValueValidating;
        protected MouseEventHandler onMouseWheeling;
        protected KeyEventHandler onKeyDown;
        protected KeyPressEventHandler onKeyPress;
        protected EventHandler onItemSelected;
        protected EventHandler onTextChanged;
#pragma warning restore 67

        /// <summary>
        /// This is a handler for getting focus.
        /// </summary>
        public event EventHandler Enter
        {
            // Subscribing through a TextFieldBase or ITextField reference adds to onFocusEntered,
            // not to the Control's own Enter event. The same holds for the other events declared
            // here, and this class never invokes these fields itself.
            add { this.onFocusEntered += value; }
            remove { this.onFocusEntered -= value; }
        }
        /// <summary>
        /// This is a handler for losing focus.
        /// </summary>
        public event EventHandler Leave
        {
            add { this.onFocusLeft += value; }
            remove { this.onFocusLeft -= value; }
        }
        /// <summary>
        /// This is a handler for applying value.
        /// </summary>
        public event EventHandler Applied
        {
            add { this.onApplied += value; }
            remove { this.onApplied -= value; }
        }
        /// <summary>
        /// This is a handler for getting applied value.
        /// </summary>
        public event CancelEventHandler Validating
        {
            add { this.onValueValidating += value; }
            remove { this.onValueValidating -= value; }
        }
        /// <summary>
        /// This is a handler for spinnig mouse whell.
        /// </summary>
        public event MouseEventHandler MouseWheel
        {
            add { this.onMouseWheeling += value; }
            remove { this.onMouseWheeling -= value; }
        }
        /// <summary>
        /// This is a handler for key down event.
        /// </summary>
        public event KeyEventHandler KeyDown
        {
            add { this.onKeyDown += value; }
            remove { this.onKeyDown -= value; }
        }
        /// <summary>
        /// This is a handlee for key press event.
        /// </summary>
        public event KeyPressEventHandler KeyPress
        {
            add { this.onKeyPress += value; }
            remove { this.onKeyPress -= value; }
        }
        /// <summary>
        /// This is a handler of context menu item selection.
        /// </summary>
        public event EventHandler ItemSelected
        {
            add    { this.onItemSelected += value; }
            remove { this.onItemSelected -= value; }
        }

        /// <summary>
        /// This is a handler for being changed of the text field.
        /// </summary>
        public event EventHandler TextChanged
        {
            add    { this.onTextChanged += value; }
            remove { this.onTextChanged -= value; }
        }
        #endregion

        #region Constructor

        public TextFieldBase()
        {
            InitializeComponent();

            this.applyBehavior = TextFieldApplyBehavior.FocusNext;

            // Overload resolution picks the Fallback whose argument type fits each handler type,
            // for example the CancelEventArgs one for onValueValidating. onApplied, onItemSelected
            // and onTextChanged use the EventArgs overload.
            this.onFocusEntered   = Fallback;
            this.onFocusLeft      = Fallback;
            this.onApplied        = Fallback;
            this.onValueValidating = Fallback;
            this.onMouseWheeling  = Fallback;
            this.onKeyDown        = Fallback;
            this.onKeyPress       = Fallback;
            this.onItemSelected    = Fallback;
            this.onTextChanged     = Fallback;

            this.settingText = new SettingTextMethod(SetText);
            this.selectingAll = new SelectingAllMethod(SetHighlight);
            this.focusing = new FocusingMethod(FocusField);
        }

        #endregion

        #region Public Property

        /// <summary>
        /// The getter returns an empty string whatever was set; the setter is routed through
        /// settingText, so it marshals while a handle exists.
        /// </summary>
        public override string Text
        {
            get { return String.Empty; }
            set 
            {
                this.settingText(value);
            }
        }

        /// <summary>
        /// These explicit implementations forward to the control's own Enabled, Visible and
        /// ParentForm for callers that use the ITextField interface.
        /// </summary>
        bool ITextField.Enabled
        {
            get { return base.Enabled; }
            set { base.Enabled = value; }
        }

        bool ITextField.Visible
        {
            get { return base.Visible; }
        }

        Form ITextField.ParentForm
        {
            get { return base.ParentForm; }
        }

        public virtual bool ReadOnly
        {
            get { return false; }
            set { }
        }
        #endregion

        #region ITextField member

        public Control Control
        {
            get { return this; }
        }

        /// <summary>
        /// The DefaultValue matches the FocusNext set in the constructor, so the designer treats
        /// that value as unchanged.
        /// </summary>
        [DefaultValue(typeof(TextFieldApplyBehavior), "FocusNext")]
        public  TextFieldApplyBehavior ApplyBehavior
        {
            get { return this.applyBehavior; }
            set { this.applyBehavior = value; }
        }

        public virtual void ValidateValue()
        {}

        /// <summary>
        /// Highlight reaches SetHighlight through selectingAll; it does not call the separate
        /// SelectAll virtual.
        /// </summary>
        public void Highlight()
        {
            this.selectingAll();
        }

        public virtual void MoveCursol(int step)
        {}
        #endregion

        #region Delegate

        delegate bool FocusingMethod();
        delegate void SelectingAllMethod();
        delegate void SettingTextMethod(string text);

        #endregion

        #region Public Method

        /// <summary>
        /// This hides Control.Focus. Calls through a TextFieldBase or ITextField reference run
        /// FocusField, which returns false unless overridden, while calls through a Control
        /// reference still reach Control.Focus.
        /// </summary>
        public bool Focus()
        {
            return this.focusing();
        }

        public virtual void Cut()
        {}
        public virtual void Copy()
        {}
        public virtual void Paste()
        {}
        public virtual void Clear()
        {}
        public virtual void SelectAll()
        {}
        public virtual void SetCandidates(string[] candidates)
        {}
        #endregion

        #region Protected Method

        /// <summary>
        /// This method should be overriden by derivated classes like TextFieldCombobo and such.
        /// When this method is overriden, set the focured text field to Focus() method.
        /// </summary>
        protected virtual bool FocusField()
        {
            return false;
        }

        protected virtual void SetText(string text)
        { }

        protected virtual void SetHighlight ()
        {}
        #endregion

        #region Private Medhod

        private void InvokeSetText(string text)
        {
            this.Invoke(new SettingTextMethod(SetText), new object[] { text });
        }

        private void InvokeSetHighlight()
        {
            this.Invoke(new SelectingAllMethod(SetHighlight));
        }

        private bool InvokeFocus()
        {
            // Invoke returns object, so the bool result of FocusField is unboxed here; the caller
            // waits until it has run.
            return (bool)this.Invoke(new FocusingMethod(FocusField));
        }
        #endregion

        #region Static Method

        /// <summary>
        /// Only the EventArgs overload is protected, so it is the only Fallback that derived
        /// classes can reach.
        /// </summary>
        protected static void Fallback(object sender, EventArgs args)
        {}

        private static void Fallback(object sender, CancelEventArgs args)
        {}

        private static void Fallback(object sender, MouseEventArgs args)
        {}

        private static void Fallback(object sender, KeyEventArgs args)
        {}

        private static void Fallback(object sender, KeyPressEventArgs args)
        {}
        #endregion

        #region Window Message Handler

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            // Switched after base.OnHandleCreated, because Invoke needs an existing window handle.
            this.settingText  = new SettingTextMethod(InvokeSetText);
            this.selectingAll = new SelectingAllMethod(InvokeSetHighlight);
            this.focusing     = new FocusingMethod(InvokeFocus);
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);

            // Without a handle Invoke cannot be used, so all three calls go straight to the
            // virtual methods again.
            this.settingText  = new SettingTextMethod(SetText);
            this.selectingAll = new SelectingAllMethod(SetHighlight);
            this.focusing     = new FocusingMethod(FocusField);
        }
        #endregion
    }
}
