using System;

namespace Agilent.BELDEREX.GuiModels
{
	/// <summary>
	/// Represents the Presenter of the Model-View-Presenter triad.
	/// </summary>
	public class DataSelectorCoordinator<T>
	{
		/// <summary>
		/// Specifies the position in the selectable range of a <c>DataSelectorCoordinator</c> to 
		/// when the selection is updated.
		/// </summary>
		public enum DefaultSeekPosition { Start, End };
		
		private IDataSelector<T> selector;
		private IDataSelectorUI gui;
		private DefaultSeekPosition defaultSeek;

		private event EventHandler onSelectChanged;

		/// <summary>
		/// Occurs when the current selection is changed.
		/// </summary>
		public event EventHandler SelectChanged
		{
			add { this.onSelectChanged += value; }
			remove { this.onSelectChanged -= value; }
		}

		/// <summary>
		/// Initializes a new instance of the <c>DataSelectorCoordinator</c> class.
		/// </summary>
		public DataSelectorCoordinator(IDataSelector<T> selector, IDataSelectorUI gui)
		{
			if (selector == null || gui == null)
			{
				throw new ArgumentNullException();
			}

			this.selector = selector;
			this.gui = gui;
			// The count is pushed at construction so the UI matches the selector. The selection
			// itself is only set by Update.
			this.gui.Count = this.selector.Count;
			this.gui.SelectChanged += new EventHandler(gui_SelectChanged);
			this.defaultSeek = DefaultSeekPosition.Start;
			// This empty handler keeps onSelectChanged non-null when gui_SelectChanged raises it.
			// Handlers added later are combined with it.
			this.onSelectChanged = new EventHandler(Fallback);
		}

		/// <summary>
		/// Gets or sets the default position in the selectable range to where to set selections.
		/// </summary>
		public DefaultSeekPosition DefaultSeek
		{
			get { return this.defaultSeek; }
			set { this.defaultSeek = value; }
		}

		/// <summary>
		/// Gets the current selection.
		/// </summary>
		public int SelectedIndex
		{
			get { return this.gui.Selected; }
		}

		/// <summary>
		/// Gets the current selected object.
		/// </summary>
		public T Selected
		{
			get { return this.selector.Select(this.gui.Selected); }
		}

		/// <summary>
		/// Updates the state of the <c>DataSelectorCoordinator</c>.
		/// </summary>
		public void Update()
		{
			this.gui.Count = this.selector.Count;
			// Every Update resets the selection: Start selects 0 and End selects Count - 1. With a
			// count of 0, End gives -1.
			this.gui.Selected = (this.defaultSeek == DefaultSeekPosition.Start) ? 0 : this.gui.Count - 1;
		}

		private void gui_SelectChanged(object sender, EventArgs args)
		{
			// Re-raises the UI's change with this coordinator as the sender.
			this.onSelectChanged(this, EventArgs.Empty);
		}

		private static void Fallback(object sender, EventArgs args)
		{
		}
	}
}
