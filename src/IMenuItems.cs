/*
 * Menu-item surface for the main application commands. Its settable flags enable favorites, the
 * switching matrix and the run commands and check four test kinds, and each selectable item raises
 * its own event. Callers change menu state through the properties and subscribe to the Selected
 * events to act on choices.
 */
using System;

namespace Agilent.BELDEREX.GuiModels
{
	public interface IMenuItems
	{
		bool FavoriteSaveEnabled { get; set; }
		bool FavoriteRecallEnabled { get; set; }
		bool SwitchingMatrixEnabled { get; set; }
		/// <summary>
		/// Seventeen selection events in all, each a plain EventHandler, from SaveSelected through
		/// QuickSelected.
		/// </summary>
		event EventHandler SaveSelected;
		event EventHandler RecallSelected;
		event EventHandler ImportTestSetupSelected;
		event EventHandler ImportTestDefinitionSelected;
		event EventHandler ImportDataSelected;
		event EventHandler TextExportSettingSelected;
		event EventHandler ExcelExportSettingSelected;
		event EventHandler DataPropertiesSelected;
		event EventHandler SingleSelected;
		event EventHandler AppendSelected;
		event EventHandler RepeatSelected;
		event EventHandler StopSelected;
		event EventHandler RunOptionSelected;
		event EventHandler AppTestSelected;
		event EventHandler ClassicTestSelected;
		event EventHandler TracerTestSelected;
		event EventHandler QuickSelected;
		Boolean SingleEnabled
		{
			get;
			set;
		}
		Boolean AppendEnabled
		{
			get;
			set;
		}
		Boolean RepeatEnabled
		{
			get;
			set;
		}
		Boolean AbortEnabled
		{
			get;
			set;
		}
		Boolean RunOptionEnabled
		{
			get;
			set;
		}
		/// <summary>
		/// Four checked flags, each paired with a Selected event of matching name: AppTest,
		/// ClassicTest, TracerTest and Quick.
		/// </summary>
		Boolean AppTestChecked
		{
			get;
			set;
		}
		Boolean ClassicTestChecked
		{
			get;
			set;
		}
		Boolean TracerTestChecked
		{
			get;
			set;
		}
		Boolean QuickTestChecked
		{
			get;
			set;
		}
	}
}
