/*
 * Ten parameterless export commands; ExportMenuChangeRequestEventHandler passes this interface as
 * its menu argument.
 */
namespace Agilent.BELDEREX.GuiModels
{
	public interface IExportMenu
	{
		#region Methods ----------------------------------------------------
		void TestSetup();
		void TestDifinition();
		void TestResult();
		void CompressedTestResult();
		void CSV();
		void XMLSpreadSheet();
		void MyFormat();
		void Text();
		void Folder();
		void Options();
		#endregion Methods
	}
}
