/*
 * Binds a label-style field to a read-only IStringReadProxy.
 */
namespace Agilent.BELDEREX.GuiModels
{
	public interface IStringLabelFieldCoordinator
	{
		#region Properties -------------------------------------------------
		IStringReadProxy Proxy { get; set; }
		#endregion Properties
	}
}
