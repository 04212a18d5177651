/*
 * Six parameterless debug commands; every DebugMenuDefinition delegate carries this interface as
 * its menu argument.
 */
namespace Agilent.BELDEREX.GuiModels
{
	public interface IDebugMenuCallbacks
	{
		#region Methods ---------------------------------------------------
		void Run();
		void Pause();
		void Abort();
		void Step();
		void Break();
		void Inspect();
		#endregion Methods
	}
}
