/*
 * Two hooks that announce a change to a descriptor proxy's value or candidates.
 */
namespace Agilent.BELDEREX.GuiModels
{
	public interface IDescriptorProxyManip
	{
		#region Methods ----------------------------------------------------
		void AssertValueChange();
		void AssertCandidatesChange();
		#endregion Methods
	}
}
