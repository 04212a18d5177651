/*
 * Shows a set of modifier-key controls and buttons while a list view has a selection, hides them
 * when the list view loses focus, and passes Ctrl and Shift presses in the list view to the
 * matching modifier keys. The base class watches the list view as its scope and the modifier keys
 * as its targets, and calls OperateOnEnter and OperateOnLeave on focus changes. Selection changes
 * toggle the same controls directly.
 */
using System;
using System.Windows.Forms;

namespace Agilent.BELDEREX.GuiModels
{
	public class ListViewOperationCoordinator : MousePointerScope
	{
		private ListView listView;
		private ModifierKey[] targets;
		private NonSelectableButton[] buttons;

		/// <summary>
		/// GetControlArray runs before the base constructor, so a null targets array fails there
		/// with ArgumentNullException.
		/// </summary>
		public ListViewOperationCoordinator(ListView listView, ModifierKey[] targets, NonSelectableButton[] buttons) : base(listView, GetControlArray(targets))
		{
			this.listView = listView;
			this.targets = targets;
			this.buttons = buttons;
			// register event handler
			this.listView.SelectedIndexChanged += new EventHandler(listView_SelectedIndexChanged);
			this.listView.KeyUp += new KeyEventHandler(listView_KeyUp);
			this.listView.KeyDown += new KeyEventHandler(listView_KeyDown);
		}

		#region Dispose pattern
		protected override void Dispose(Boolean disposing)
		{
			if(disposing)
			{
				// revoke event handler registration.
				this.listView.SelectedIndexChanged -= new EventHandler(listView_SelectedIndexChanged);
				this.listView.KeyUp -= new KeyEventHandler(listView_KeyUp);
				this.listView.KeyDown -= new KeyEventHandler(listView_KeyDown);
			}
			base.Dispose(disposing);
		}
		#endregion

		private void setButtonsState(bool state)
		{
			foreach(NonSelectableButton button in this.buttons) button.Visible = state;
		}

		/// <summary>
		/// Gaining focus with nothing selected leaves the controls hidden.
		/// </summary>
		protected override void OperateOnEnter()
		{
			if(this.listView.SelectedItems.Count > 0)
			{
				SetTargetsVisible();
				setButtonsState(true);
			}
		}

		protected override void OperateOnLeave()
		{
			SetTargetsInvisible();
			setButtonsState(false);
		}

		private void listView_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(this.listView.SelectedItems.Count > 0) SetTargetsVisible();
			else SetTargetsInvisible();
			setButtonsState(this.listView.SelectedItems.Count > 0);
				
		}

		private void listView_KeyUp(object sender, KeyEventArgs e)
		{
			// The return stops a Ctrl release from also being checked as Shift; only targets of
			// the matching ModifierKey subtype are told.
			if(e.KeyCode == System.Windows.Forms.Keys.ControlKey)
			{
				for(int i=0; i<this.targets.Length; i++)
					if(this.targets[i] is ControlKey) this.targets[i].Up();
				return;
			}
			if(e.KeyCode == System.Windows.Forms.Keys.ShiftKey)
			{
				for(int i=0; i<this.targets.Length; i++)
					if(this.targets[i] is ShiftKey) this.targets[i].Up();
			}		
		}

		private void listView_KeyDown(object sender, KeyEventArgs e)
		{
			if(e.KeyCode == System.Windows.Forms.Keys.ControlKey)
			{
				for(int i=0; i<this.targets.Length; i++)
					if(this.targets[i] is ControlKey) this.targets[i].Down();
				return;
			}
			if(e.KeyCode == System.Windows.Forms.Keys.ShiftKey)
			{
				for(int i=0; i<this.targets.Length; i++)
					if(this.targets[i] is ShiftKey) this.targets[i].Down();
			}
		}

		/// <summary>
		/// Copies the keys into a Control array for the base class, which takes its targets as
		/// plain controls.
		/// </summary>
		private static Control[] GetControlArray(ModifierKey[] keys)
		{
			if(keys == null) throw new ArgumentNullException();
			Control[] result = new Control[keys.Length];
			for(int i=0; i<keys.Length; i++) result[i] = keys[i];
			return result;
		}
	}
}
