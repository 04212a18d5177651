/*
 * Text-field coordinator bound to an IStringProxy with an IScriptPreprocessor; unlike
 * IStringSelectionFieldCoordinator it also raises KeyDown with the WinForms KeyEventHandler
 * signature.
 */
using System.Windows.Forms;
using Agilent.BELDEREX.GuiModels;
using Agilent.BELDEREX.DataModels;

namespace Agilent.BELDEREX.GuiModels
{
	public interface IStringTextFieldCoordinator : ITextFieldCoordinator
	{
		#region Events -----------------------------------------------------
		event KeyEventHandler KeyDown;
		#endregion Events

		#region Properties -------------------------------------------------
		IScriptPreprocessor ScriptPreprocessor { get; set; }
		IStringProxy Proxy { get; set; }
		#endregion Properties
	}
}
