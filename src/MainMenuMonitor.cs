/*
 * Watches a MainMenu and reports through the base MenuMonitor when one of its top-level menus
 * opens (OnActivated) and when menu tracking ends (OnInactivated). Opening a menu subscribes
 * inactivation handlers on both the main menu and its form. Each inactivation handler removes its
 * own subscription before reporting, so the next popup starts clean.
 */
using System;
using System.Windows.Forms;

namespace Agilent.BELDEREX.GuiModels
{
	/// <summary>
	/// Summary description for MainMenuMonitor.
	/// </summary>
	public class MainMenuMonitor : MenuMonitor
	{
		public MainMenuMonitor(MainMenu menu)
		{
			if( menu == null )
				throw new ArgumentNullException();
			menu.Disposed += new EventHandler(Dispose);
			foreach( MenuItem itm in menu.MenuItems )
			{
				// Only the top-level items are hooked, so popups of submenus raise nothing here.
				itm.Popup += new EventHandler(HandleActivation);
			}
		}

		private void Dispose(object sender, EventArgs args)
		{
			this.Dispose();
		}

		private void HandleActivation(object sender, EventArgs args)
		{
			// main menu item popped up
			this.OnActivated();
			MenuItem parentMenuItem = (MenuItem)sender;
			MainMenu parentMenu = parentMenuItem.GetMainMenu();
			DetachInactivationHandling(parentMenu);
			AttachInactivationHandling(parentMenu);
			Form parentForm = parentMenu.GetForm();
			// Removing an equal delegate before adding it keeps only one MenuComplete
			// subscription. Repeated popups therefore never stack handlers on the form.
			DetachInactivationHandling(parentForm);
			AttachInactivationHandling(parentForm);
		}

		private void HandleMenuInactivation(object sender, EventArgs args)
		{
			MenuItem parentMenuItem = (MenuItem)sender;
			MainMenu parentMenu = parentMenuItem.GetMainMenu();
			DetachInactivationHandling(parentMenu);
			this.OnInactivated();
		}

		private void HandleFormInactivation(object sender, EventArgs args)
		{
			Form parentForm = (Form)sender;
			DetachInactivationHandling(parentForm);
			this.OnInactivated();
		}

		private void AttachInactivationHandling(MainMenu menu)
		{
			base.AttachMenuInactivation(menu, new EventHandler(this.HandleMenuInactivation));
		}

		private void DetachInactivationHandling(MainMenu menu)
		{
			base.DetachMenuInactivation(menu, new EventHandler(this.HandleMenuInactivation));
		}

		private void AttachInactivationHandling(Form form)
		{
			form.MenuComplete += new EventHandler(this.HandleFormInactivation);
		}

		private void DetachInactivationHandling(Form form)
		{
			form.MenuComplete -= new EventHandler(this.HandleFormInactivation);
		}
	}
}
