/*
 * A ModifierKey bound to the Shift virtual key and labelled "Shift".
 */
namespace Agilent.BELDEREX.GuiModels
{
	public
	class ShiftKey
		: ModifierKey
	{
		public
		ShiftKey()
			: base( vk_Shift )
		{
			this.Text = "Shift";
		}
		
		
		static readonly short vk_Shift = 0x10;/* VK_SHIFT */
	}
}
