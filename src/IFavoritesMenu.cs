/*
 * Fifteen parameterless favorites commands, eight on plain entries and seven with the Group
 * prefix; FavoriteMenuChangeRequestEventHandler passes this interface as its menu argument.
 */
namespace Agilent.BELDEREX.GuiModels
{
	public interface IFavoritesMenu
	{
		#region Methods ----------------------------------------------------
		void Save();
		void Recall();
		void Rename();
		void Duplicate();
		void Delete();
		void DeleteAll();
		void Import();
		void Export();
		void GroupNew();
		void GroupRename();
		void GroupDuplicate();
		void GroupDelete();
		void GroupImport();
		void GroupExport();
		void GroupOrganize();
		#endregion Methods
	}
}
