/*
 * Eleven parameterless edit commands; IEditMenuChangeRequestReporter's event and
 * EditMenuChangeRequestEventHandler pass this interface as the menu argument.
 */
namespace Agilent.BELDEREX.GuiModels
{
	public interface IEditMenu
	{
		#region Methods ----------------------------------------------------
		void Cut();
		void Copy();
		void Paste();
		void Rename();
		void Delete();
		void DeleteAll();
		void Select();
		void SelectAll();
		void UnSelectAll();
		void Extended();
		void RemarkFlag();
		#endregion Methods
	}
}
