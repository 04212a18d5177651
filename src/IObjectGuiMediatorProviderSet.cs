/*
 * A counted set of providers that can test a target, find the matching IObjectGuiMediatorProvider,
 * or create the mediator directly.
 */
namespace Agilent.BELDEREX.GuiModels
{
	public interface IObjectGuiMediatorProviderSet
	{
		#region Properties -------------------------------------------------
		int Count { get; }
		#endregion Properties

		#region Methods ----------------------------------------------------
		bool Test(object target);
		IObjectGuiMediatorProvider Find(object target);
		IObjectGuiMediator Create(object target);
		#endregion
	}
}
