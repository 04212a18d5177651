/*
 * Text-field coordinator bound to an IStringProxy with an IScriptPreprocessor; it has the same
 * members as IStringTextFieldCoordinator except that KeyDown event.
 */
using System.Windows.Forms;
using Agilent.BELDEREX.GuiModels;
using Agilent.BELDEREX.DataModels;

namespace Agilent.BELDEREX.GuiModels
{
	public interface IStringSelectionFieldCoordinator : ITextFieldCoordinator
	{
		#region Properties -------------------------------------------------
		IScriptPreprocessor ScriptPreprocessor { get; set; }
		IStringProxy Proxy { get; set; }
		#endregion Properties
	}
}
