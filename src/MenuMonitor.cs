/*
 * Tracks whether a menu is showing and raises Activated and Inactivated when that state changes.
 * Derived classes report changes through OnActivated and OnInactivated and use
 * AttachMenuInactivation and DetachMenuInactivation to hook a handler onto the Click of every end
 * item in a menu tree. The public constructor instead merges other monitors by relaying their
 * events. Once Dispose sets the disposing flag, no further events are raised and attach or detach
 * does nothing. Static helpers read the private MenuItem cache by reflection.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;

namespace Agilent.BELDEREX.GuiModels {
	/// <summary>
	/// This is a base class for monitoring Menu activation/inactivation.  
	/// </summary>
	public class MenuMonitor : System.IDisposable {
		private bool active = false ;
		public bool Active {
			get { return active ; }
		}

        /// <summary>
        /// Returns -1, not 0, when the cache field cannot be read, so callers can tell a missing
        /// cache from an empty one.
        /// </summary>
        public static int CountCachedMenuItems() {
            Hashtable menuItems = GetMenuItemCache() ;
            if (menuItems == null) { return -1 ; }
            return menuItems.Count ;
        }

        /// <summary>
        /// Returns a snapshot of the cache values, or null if reflection finds no cache; the order
        /// follows Hashtable enumeration and is not defined.
        /// </summary>
        public static MenuItem[] GetCachedMenuItems() {
            Hashtable menuItems = GetMenuItemCache() ;
            if (menuItems == null) { return null ; }
            MenuItem[] items = new MenuItem[menuItems.Count] ;
            menuItems.Values.CopyTo(items, 0) ;
            return items ;
        }

        /// <summary>
        /// Chaining to the protected constructor sets both delegates before any subscription. Null
        /// entries are skipped, but a null array throws. Any source activating makes this monitor
        /// active and any source going inactive makes it inactive, so if A activates and then B
        /// goes inactive, Active is false.
        /// </summary>
        public MenuMonitor(params MenuMonitor[] monitors) : this() {
            if (monitors == null) { throw new ArgumentNullException() ; }
            foreach (MenuMonitor monitor in monitors) {
                if (monitor == null) { continue ; }
                monitor.Activated += new EventHandler(HandleActivation) ;
                monitor.Inactivated += new EventHandler(HandleInactivation) ;
            }
        }

        /// <summary>
        /// Seeding both events with the no-op Fallback keeps the delegates non-null, so OnActivated
        /// and OnInactivated can invoke them even after every outside subscriber has been removed.
        /// </summary>
        protected MenuMonitor() {
            active = false ;
            activated = new EventHandler(Fallback) ;
            inactivated = new EventHandler(Fallback) ;
        }

		#region Disposition
		private bool disposing = false ;

        /// <summary>
        /// This suppresses sending of events in near future.
        /// This method should be called prior to release of <code>MenuMonitor</code> object.
        /// </summary>
		public void Dispose() {
			// The flag is one-way: nothing clears it, so a disposed monitor stays silent. No event
			// subscriptions are removed here.
			disposing = true ;
		}
		#endregion

		protected void OnActivated() {
			if (disposing) { return ; }
			active = true ;
			activated(this, EventArgs.Empty) ;
		}

		protected void OnInactivated() {
			if (disposing) { return ; }
			active = false ;
			inactivated(this, EventArgs.Empty) ;
		}

		#region Event notification to Form
        private event EventHandler activated ;
        private event EventHandler inactivated ;

        public event EventHandler Activated {
            add { activated += value ; }
            remove { activated -= value ; }
        }

        public event EventHandler Inactivated {
            add { inactivated += value ; }
            remove { inactivated -= value ; }
        }
		#endregion

		#region Attach/Detach Menu
		/// <summary>
		/// Recurses through submenu headers (IsParent) and subscribes only end items. Attaching
		/// twice adds the handler twice, which is why callers detach before they attach.
		/// </summary>
		protected void AttachMenuInactivation(Menu menu, EventHandler handler) {
			if (disposing) { return ; }
			foreach (MenuItem item in menu.MenuItems) {
				if (item.IsParent) { AttachMenuInactivation(item, handler) ; }
				else { item.Click += handler ; }
			}
		}

		/// <summary>
		/// A freshly built EventHandler removes the earlier one because delegates with the same
		/// target and method compare equal.
		/// </summary>
		protected void DetachMenuInactivation(Menu menu, EventHandler handler) {
			if (disposing) { return ; }
			foreach (MenuItem item in menu.MenuItems) {
				if (item.IsParent) { DetachMenuInactivation(item, handler) ; }
				else { item.Click -= handler ; }
			}
		}
		#endregion

		#region Event Handler
		private void HandleActivation(object sender, EventArgs args) {
			if (disposing) { return ; }
			OnActivated() ;
		}

		private void HandleInactivation(object sender, EventArgs args) {
			if (disposing) { return ; }
			OnInactivated() ;
		}
		#endregion

        #region allCreatedMenuItems on .NET Framework implementation)
        /// <summary>
        /// Returns null when the field is absent or does not hold a Hashtable.
        /// </summary>
        private static Hashtable GetMenuItemCache() {
            Type type = typeof(MenuItem) ;
            MemberInfo[] members = type.GetMember("allCreatedMenuItems", MemberTypes.Field, BindingFlags.Static | BindingFlags.NonPublic) ;
            if (members.Length < 1) { return null ; }
            FieldInfo field = members[0] as FieldInfo ;
            if (field == null) { return null ; }
            return field.GetValue(null) as Hashtable ;
        }
        #endregion

        private static void Fallback(object sender, EventArgs args) {}
    }
}
