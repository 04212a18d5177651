/*
 * Lets a caller trigger value-change and candidate-change notifications.
 */
namespace Agilent.BELDEREX.GuiModels
{
    public interface IVectorProxyManip
    {
        void AssertValueChange();
        void CandidatesChange();
    }
}
