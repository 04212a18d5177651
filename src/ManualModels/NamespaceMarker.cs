namespace Agilent.BELDEREX.ManualModels
{
	/// <summary>
	/// Holds the namespace, which TextNumericGrid names in a using directive.
	/// </summary>
	internal static class NamespaceMarker
	{
	}
}
