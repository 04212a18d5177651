/*
 * Pairs a target object with the WinForms Control that presents it.
 */
using System.Windows.Forms;

namespace Agilent.BELDEREX.GuiModels
{
	public interface IObjectGuiMediator
	{
		#region Properties -------------------------------------------------
		object Target { get; }
		Control Gui { get; }
		#endregion Properties
	}
}
