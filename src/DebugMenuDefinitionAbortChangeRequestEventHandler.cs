/*
 * Abort-change request signature: a Boolean enable flag plus the IDebugMenuCallbacks menu.
 */
namespace Agilent.BELDEREX.GuiModels
{
	public delegate void DebugMenuDefinitionAbortChangeRequestEventHandler(bool enable, IDebugMenuCallbacks menu);
}
