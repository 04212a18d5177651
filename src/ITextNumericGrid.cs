/*
 * Text grid that also exposes its numeric coordinators and the field being edited.
 */
namespace Agilent.BELDEREX.GuiModels
{
    public interface ITextNumericGrid : ITextGrid
    {
        NumericTextGridCoordinator Coordinator { get; }
        ITextField CurrentField { get; }
        INumericTextFieldCoordinator CurrentFieldCoordinator { get; }
    }
}
