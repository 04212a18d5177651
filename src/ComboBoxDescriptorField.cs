/*
 * A combo box field bound to a descriptor coordinator. The coordinator is created with this field
 * after the designer setup and disposed along with it, and the inner combo box font is set to
 * Tahoma 9.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Agilent.BELDEREX.DataModels;

namespace Agilent.BELDEREX.GuiModels
{
	/// <summary>
	/// ComboBox控件を表します。
	/// 内包対象のaDataModelにもとづいて表示します。
	/// </summary>
    public class ComboBoxDescriptorField : ComboBoxField
    {
		protected DescriptorFieldCoordinator coordinator;

		private System.ComponentModel.IContainer components;

		#region Construction & Destrunction...
		public ComboBoxDescriptorField() : base()
		{
			InitializeComponent();
			this.coordinator = new DescriptorFieldCoordinator(this);
		}
		#endregion

        #region Public Fields ...
		public IDescriptorFieldCoordinator Coordinator
		{
			get
			{
				return this.coordinator;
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
				// The coordinator belongs to this field, so it is disposed here together with the
				// designer components.
				this.coordinator.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// ComboBoxDescriptorField
			// 
			comboBox.Font = new Font("Tahoma", 9F);
			this.Name = "ComboBoxDescriptorField";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
