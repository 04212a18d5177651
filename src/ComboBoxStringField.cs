/*
 * A combo box field bound to a string selection coordinator, which is created with this field
 * after the designer setup and exposed through its interface. The coordinator is disposed with the
 * field, and the inner combo box font is set to Tahoma 9.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using Agilent.BELDEREX.DataModels;
using Agilent.BELDEREX.InterOpModels;

namespace Agilent.BELDEREX.GuiModels
{
	/// <summary>
	/// ComboBox控件を表します。
	/// 内包対象のaDataModelにもとづいて表示します。
	/// </summary>
	public class ComboBoxStringField : ComboBoxField
	{
		protected StringSelectionFieldCoordinator coordinator;

		private System.ComponentModel.IContainer components;

		#region Construction & Destrunction...
		public ComboBoxStringField() : base()
		{
			InitializeComponent();
			this.coordinator = new StringSelectionFieldCoordinator(this);
		}
		#endregion

		#region Public Fields ...
		public IStringSelectionFieldCoordinator Coordinator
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
				// The coordinator is disposed only on an explicit dispose, after the designer
				// components.
				this.coordinator.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// ComboBoxStringField
			// 
			comboBox.Font = new Font("Tahoma", 9F);
			this.Name = "ComboBoxStringField";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
