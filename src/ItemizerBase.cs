/*
 * A base user control for item lists; its IItemizer members are empty defaults for subclasses to
 * override. Redrawing goes through the display delegate. While the control has a window handle,
 * the delegate points to InvokeDisplayItems, which moves DisplayItems onto the control's thread
 * when called from another thread; without a handle it calls DisplayItems directly. ItemSelected
 * handlers are stored in a protected field and raised by OnItemSelected.
 */
using System;
using System.Windows.Forms;

namespace Agilent.BELDEREX.GuiModels
{
    public partial class ItemizerBase : UserControl, IItemizer
    {
        DisplayMethod display;

        #region Event

        protected EventHandler onItemSelected;
        public event EventHandler ItemSelected
        {
            add    { this.onItemSelected += value; }
            remove { this.onItemSelected -= value; }
        }

        #endregion

        #region Constructor

        public ItemizerBase()
        {
            InitializeComponent();

            display        = new DisplayMethod(DisplayItems);
            // Seeding the field with an empty handler lets OnItemSelected call GetInvocationList
            // without a null check when nobody has subscribed.
            onItemSelected = Fallback;
        }

        #endregion

        #region IItemizer Member
        public virtual object[] SelectedItems
        {
            get { return new object[0]; }
        }
        
        public virtual object[] Items
        {
            get { return new object[0]; }
            set {}
        }

        public virtual int CurrentPage
        {
            get { return 1; }
            set { }
        }

        #endregion

        #region Protected Method

        protected void Display()
        {
            this.display();
        }

        protected virtual void DisplayItems()
        {}
        #endregion

        #region Private Medhod

        void InvokeDisplayItems()
        {
            if (this.InvokeRequired)
            {
                // Invoke blocks the calling thread until DisplayItems has run on the control's
                // thread.
                this.Invoke(new DisplayMethod(DisplayItems));
                return;
            }
            DisplayItems();
        }
        static void Fallback(object sender, EventArgs args)
        {}
        static void Fallback()
        {}
        #endregion

        #region Window Message Handler

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

             // Switched after base.OnHandleCreated, because Invoke needs an existing window
             // handle.
             display = new DisplayMethod(InvokeDisplayItems);
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);

            // Once the handle is gone Invoke cannot be used, so Display calls DisplayItems
            // directly again.
            display = new DisplayMethod(DisplayItems);
        }
        #endregion

        #region Protected Method

        protected virtual void OnItemSelected(EventArgs e)
        {
            // Handlers run one by one. A handler that throws ObjectDisposedException is removed so
            // later raises skip it; any other exception propagates and the remaining handlers are
            // not called.
            Delegate[] dels = this.onItemSelected.GetInvocationList();
            foreach (EventHandler m in dels)
            {
                try
                {
                    m(this, e);
                }
                catch (ObjectDisposedException)
                {
                    this.onItemSelected -= m;
                }
            }
        }
        #endregion

        #region Delegate

        private delegate void DisplayMethod();

        #endregion
    }
}
