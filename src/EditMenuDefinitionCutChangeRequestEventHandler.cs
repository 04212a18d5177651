/*
 * Cut-change request signature: a Boolean enable flag plus the IEditMenuDefinition menu.
 */
namespace Agilent.BELDEREX.GuiModels
{
	public delegate void EditMenuDefinitionCutChangeRequestEventHandler(bool enable, IEditMenuDefinition menu);
}
