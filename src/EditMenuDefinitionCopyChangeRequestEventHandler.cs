/*
 * Copy-change request signature: a Boolean enable flag plus the IEditMenuDefinition menu.
 */
namespace Agilent.BELDEREX.GuiModels
{
	public delegate void EditMenuDefinitionCopyChangeRequestEventHandler(bool enable, IEditMenuDefinition menu);
}
