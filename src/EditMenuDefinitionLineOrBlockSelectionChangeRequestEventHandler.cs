/*
 * Signature putting a lineorBlock string before the enable flag and IEditMenuDefinition menu.
 */
namespace Agilent.BELDEREX.GuiModels
{
	public delegate void EditMenuDefinitionLineOrBlockSelectionChangeRequestEventHandler(string lineorBlock, bool enable, IEditMenuDefinition menu);
}
