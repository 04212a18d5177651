/*
 * Two hooks that announce a change to a numeric proxy's value or candidates.
 */
namespace Agilent.BELDEREX.GuiModels
{
	public interface INumericProxyManip
	{
		#region Methods ----------------------------------------------------
		void AssertValueChange();
		void AssertCandidatesChange();
		#endregion Methods
	}
}
