/*
 * Two hooks that announce a change to a string proxy's value or candidates.
 */
namespace Agilent.BELDEREX.GuiModels
{
	public interface IStringProxyManip
	{
		#region Methods ----------------------------------------------------
		void AssertValueChange();
		void AssertCandidatesChange();
		#endregion Methods
	}
}
