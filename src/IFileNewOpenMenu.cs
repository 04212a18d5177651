/*
 * Two parameterless commands, NewTestDifinition and OpenTestDifinition.
 */
namespace Agilent.BELDEREX.GuiModels
{
	public interface IFileNewOpenMenu
	{
		#region Methods ----------------------------------------------------
		void NewTestDifinition();
		void OpenTestDifinition();
		#endregion Methods
	}
}
