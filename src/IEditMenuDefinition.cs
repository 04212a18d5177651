/*
 * Nine parameterless editing commands, including separate Line and Block, carried as the menu
 * argument by the EditMenuDefinition delegates.
 */
namespace Agilent.BELDEREX.GuiModels
{
	public interface IEditMenuDefinition
	{
		#region Methods ----------------------------------------------------
		void Cut();
		void Copy();
		void Paste();
		void Delete();
		void Select();
		void SelectAll();
		void Insert();
		void Line();
		void Block();
		#endregion Methods
	}
}
