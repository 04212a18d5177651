/*
 * Tests whether it accepts a target and creates a mediator for it.
 */
namespace Agilent.BELDEREX.GuiModels
{
	public interface IObjectGuiMediatorProvider
	{
		bool Test(object target);
		IObjectGuiMediator Create(object target);
	}
}
