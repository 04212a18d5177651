/*
 * Modal wait dialog, shown with or without an owner and dismissed through End.
 */
using System.Windows.Forms;

namespace Agilent.BELDEREX.GuiModels
{
    public interface IWaitIndicator
    {
        DialogResult ShowDialog();
        DialogResult ShowDialog(IWin32Window owner);
        void End();
    }
}
