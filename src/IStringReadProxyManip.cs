/*
 * One hook that announces a change to a read-only string proxy's value.
 */
namespace Agilent.BELDEREX.GuiModels
{
	public interface IStringReadProxyManip
	{
		#region Methods ----------------------------------------------------
		void AssertValueChange();
		#endregion Methods
	}
}
