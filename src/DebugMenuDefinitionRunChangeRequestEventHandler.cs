/*
 * Run-change request signature: a Boolean enable flag plus the IDebugMenuCallbacks menu.
 */
namespace Agilent.BELDEREX.GuiModels
{
	public delegate void DebugMenuDefinitionRunChangeRequestEventHandler(bool enable, IDebugMenuCallbacks menu);
}
