/*
 * A base user control for labels. The Text setter forwards to the overridable SetText through a
 * delegate. That delegate marshals the call with Invoke while the window handle exists and calls
 * SetText directly otherwise. The getter returns an empty string, so reading Text does not give
 * back what was set.
 */
using System;
using System.Windows.Forms;

namespace Agilent.BELDEREX.GuiModels
{
    public partial class LabelFieldBase : UserControl, ILabelField
    {
        SettingTextMethod settingText;

        #region Constructor

        public LabelFieldBase()
        {
            InitializeComponent();

            this.settingText = new SettingTextMethod(SetText);
        }

        #endregion

        #region Public Property

        public override string Text
        {
            get { return String.Empty; }
            set
            {
                settingText(value);
            }
        }
        #endregion

        #region ILableField Member

        public Control Control
        {
            get { return this; }
        }

        #endregion

        #region Protected Method

        protected virtual void SetText(string text)
        { }
        #endregion

        #region Private Method

        private void InvokeSetText(string text)
        {
            // Invoke runs SetText on the control's thread and blocks the caller. When the caller
            // is already on that thread, it runs the call directly.
            this.Invoke(new SettingTextMethod(SetText), new object[] { text });
        }
        #endregion

        #region Window Message Handler

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            this.settingText = new SettingTextMethod(InvokeSetText);
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);

            this.settingText = new SettingTextMethod(SetText);
        }
        #endregion

        #region Delegate

        private delegate void SettingTextMethod(string text);

        #endregion
    }
}
