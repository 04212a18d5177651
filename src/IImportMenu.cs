/*
 * Three parameterless import commands: ImportTestSetup, ImportTestDifinition and Data.
 */
namespace Agilent.BELDEREX.GuiModels
{
	public interface IImportMenu
	{
		#region Methods ----------------------------------------------------
		void ImportTestSetup();
		void ImportTestDifinition();
		void Data();
		#endregion Methods
	}
}
