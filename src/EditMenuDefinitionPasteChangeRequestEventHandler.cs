/*
 * Paste-change request signature: a Boolean enable flag plus the IEditMenuDefinition menu.
 */
namespace Agilent.BELDEREX.GuiModels
{
	public delegate void EditMenuDefinitionPasteChangeRequestEventHandler(bool enable, IEditMenuDefinition menu);
}
