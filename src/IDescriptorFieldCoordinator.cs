/*
 * Text-field coordinator contract extended with a settable IDescriptorProxy, which ties the field
 * to a single descriptor value.
 */
using System.Windows.Forms;
using Agilent.BELDEREX.GuiModels;

namespace Agilent.BELDEREX.GuiModels
{
	public interface IDescriptorFieldCoordinator : ITextFieldCoordinator
	{
		#region Properties -------------------------------------------------
		IDescriptorProxy Proxy { get; set; }
		#endregion Properties
	}
}
