using System;
using Point = System.Drawing.Point;
using Form = System.Windows.Forms.Form;
using ContextMenu = System.Windows.Forms.ContextMenu;
using Control = System.Windows.Forms.Control;
using ControlStyles = System.Windows.Forms.ControlStyles;
using Button = System.Windows.Forms.Button;
using MenuItem = System.Windows.Forms.MenuItem;
using Timer = System.Windows.Forms.Timer;
using MouseButtons = System.Windows.Forms.MouseButtons;

namespace Agilent.BELDEREX.GuiModels {
	/// <summary>
	/// This is class for monitoring ContextMenu activation/inactivation.  
	/// </summary>
	public class ContextMenuMonitor : MenuMonitor {
        /// <summary>
        /// Only Popup is hooked here. The inactivation handlers are attached on each popup, because
        /// the source control and its form can differ each time.
        /// </summary>
        public ContextMenuMonitor(ContextMenu menu) {
            if (menu == null) { throw new ArgumentNullException() ; }
            // Disposal of the menu silences this monitor, so no events are raised for a menu that
            // no longer exists.
            menu.Disposed += new EventHandler(Dispose) ;
            menu.Popup += new EventHandler(HandleActivation) ;
        }

        #region Event Handler
        private void Dispose(object sender, EventArgs args) {
            Dispose() ;
        }

		/// <summary>
		/// Each detach runs before its attach. Removing a handler that is not attached does
		/// nothing, so this keeps each handler attached exactly once across repeated popups.
		/// </summary>
		private void HandleActivation(object sender, EventArgs args) {
            OnActivated() ;
            ContextMenu menu = (ContextMenu)sender ;
			DetachInactivationHandling(menu) ;
			AttachInactivationHandling(menu) ;
			// SourceControl is assumed to be non-null here, because FindForm is called on it
			// without a check.
			Control sourceControl = menu.SourceControl ;
			DetachInactivationHandling(sourceControl) ;
			AttachInactivationHandling(sourceControl) ;
			// FindForm can return null when the control is not on a form; the form handlers below
			// are then not attached.
			Form form = sourceControl.FindForm() ;
			if (form != null) {
				DetachInactivationHandling(form) ;
				AttachInactivationHandling(form) ;
			}
        }

        /// <summary>
        /// Any leaf item click ends the menu. Only the menu's own item handlers are detached here;
        /// the control and form handlers stay attached until one of them fires.
        /// </summary>
        private void HandleMenuInactivation(object sender, EventArgs args) {
			MenuItem item = (MenuItem)sender ;
			ContextMenu menu = item.GetContextMenu() ;
			DetachInactivationHandling(menu) ;
            OnInactivated() ;
        }

		/// <summary>
		/// Each inactivation path detaches only its own source, so later clicks elsewhere can still
		/// raise Inactivated again.
		/// </summary>
		private void HandleControlInactivation(object sender, EventArgs args) {
            Control control = (Control)sender ;
            DetachInactivationHandling(control) ;
			OnInactivated() ;
		}

        private void HandleFormInactivation(object sender, EventArgs args) {
            Form form = (Form)sender ;
            DetachInactivationHandling(form) ;
            OnInactivated() ;
        }

        private void AttachInactivationHandling(ContextMenu menu) {
            AttachMenuInactivation(menu, new EventHandler(HandleMenuInactivation)) ;
        }

        private void DetachInactivationHandling(ContextMenu menu) {
            DetachMenuInactivation(menu, new EventHandler(HandleMenuInactivation)) ;
        }

        // "Control.MouseDown/Up" can catch the event in control range, but we
        // need to consider mouse actions outside the control, too.
        // To resolve the issues, handlers for "Control.Click" and
        // "Control.Leave" are added.
        private void AttachInactivationHandling(Control control) {
            // Leave covers focus moving to another control, which Click alone would not catch.
            control.Click += new EventHandler(HandleControlInactivation) ;
            control.Leave += new EventHandler(HandleControlInactivation) ;
        }

        private void DetachInactivationHandling(Control control) {
            control.Leave -= new EventHandler(HandleControlInactivation) ;
            control.Click -= new EventHandler(HandleControlInactivation) ;
        }

        // NOTE: If a context-menu item is clicked, Form.MenuComplete is expected to
        // be generated. But when user clicked the window who is not same with given
        // parent window, the event is not occurring usually. So "Form.Deactivate" and
        // "Form.Click" are added as event sources to monitor it.
        private void AttachInactivationHandling(Form form) {
            // All three form events lead to the same handler, so whichever comes first ends the
            // menu state.
            form.MenuComplete += new EventHandler(HandleFormInactivation) ;
            form.Deactivate += new EventHandler(HandleFormInactivation) ;
            form.Click += new EventHandler(HandleFormInactivation) ;
        }

        private void DetachInactivationHandling(Form form) {
            form.Click -= new EventHandler(HandleFormInactivation) ;
            form.Deactivate -= new EventHandler(HandleFormInactivation) ;
            form.MenuComplete -= new EventHandler(HandleFormInactivation) ;
        }
		#endregion
	}
}
