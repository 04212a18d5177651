/*
 * Delete-change request signature: a Boolean enable flag plus the IEditMenuDefinition menu.
 */
namespace Agilent.BELDEREX.GuiModels
{
	public delegate void EditMenuDefinitionDeleteChangeRequestEventHandler(bool enable, IEditMenuDefinition menu);
}
