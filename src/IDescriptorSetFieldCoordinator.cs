/*
 * Text-field coordinator contract extended with a settable IDescriptorSetProxy, for fields that
 * hold several descriptors at once.
 */
using System.Windows.Forms;
using Agilent.BELDEREX.GuiModels;

namespace Agilent.BELDEREX.GuiModels
{
	public interface IDescriptorSetFieldCoordinator : ITextFieldCoordinator
	{
		#region Properties -------------------------------------------------
		IDescriptorSetProxy Proxy {get; set;}
		#endregion Properties
	}
}
