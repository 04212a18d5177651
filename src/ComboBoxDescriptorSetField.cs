/*
 * A buttoned combo box whose button opens a ListedItemsSelector dialog for picking several items.
 * It keeps its own copies of the offered items and the chosen items and hands both to the dialog.
 * When the dialog returns OK, it takes back the new selection. A descriptor set coordinator is
 * created with this field and disposed with it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using Agilent.BELDEREX.DataModels;

namespace Agilent.BELDEREX.GuiModels
{
	/// <summary>
	/// ComboBox控件を表します。
	/// 内包対象のaDataModelにもとづいて表示します。
	/// </summary>
	public class ComboBoxDescriptorSetField : ButtonedComboBoxField
	{
        private object[] items;
        private object[] selectedItems;
		protected DescriptorSetFieldCoordinator coordinator;
		private System.ComponentModel.IContainer components;
        private ListedItemsSelector selector;

	    #region Construction & Destrunction...
		public ComboBoxDescriptorSetField() : base()
		{
			InitializeComponent();
			this.coordinator = new DescriptorSetFieldCoordinator(this);

            this.toolTip1.SetToolTip(this.button, "•¡\u0090”‘I‘ðƒ{ƒ^ƒ“");
		}
		#endregion

        #region Public Fields ...
		public IDescriptorSetFieldCoordinator Coordinator
		{
			get
			{
				return this.coordinator;
			}
		}
        /// <summary>
        /// The value is stored in this class's own field rather than passed to the base, so
        /// button_Click reads and replaces exactly this array.
        /// </summary>
        public override object[] SelectedItems
        {
            get
            {
                return this.selectedItems;
            }
            set
            {
                this.selectedItems = value;
            }
        }

        #endregion

        #region Implementation of MultiSelectionFieldBase
        protected override void SetItems(object[] items)
        {
            base.SetItems(items);
            // Kept so the selector dialog can be given the same items the combo box lists.
            this.items = items;
        }

        private void button_Click(object sender, EventArgs e)
        {
            // Listeners are told the selector opened before it is built, and the onSelectorClosed
            // call in the finally block pairs with this one whatever the dialog outcome.
            this.onSelectorOpened(this, e);

            try
            {
                this.selector = new ListedItemsSelector(this.items, this.selectedItems);

                if (this.selector.ShowDialog() == DialogResult.OK)
                {
                    this.selectedItems = this.selector.GetSelectedItems();
                    // Only an OK result replaces the selection and raises onSelectionValidating;
                    // any other result just returns focus to the combo box.
                    this.onSelectionValidating(this, e);
                }
                else
                {
                    this.comboBox.Focus();
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (this.selector != null) this.selector.Dispose();
                this.onSelectorClosed(this, e);
            }
        }
        #endregion

        #region Visual Studio Custome Code Segment
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
				this.coordinator.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// ComboBoxDescriptorSetField
			// 
            this.comboBox.Font = new Font("Tahoma", 9f);
            this.comboBox.Size = new System.Drawing.Size(120, 22);
            this.button.Click += new EventHandler(this.button_Click);
            this.Font = new Font("Tahoma", 9f);
            this.Items = new object[] {};
			this.Name = "ComboBoxDescriptorSetField";
            this.SelectedItems = new object[] {""};
			this.ResumeLayout(false);
		}
		#endregion
	}
}
