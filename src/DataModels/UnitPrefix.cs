namespace Agilent.BELDEREX.DataModels
{
	/// <summary>
	/// The SI prefixes; each value is the power of ten it stands for.
	/// </summary>
	public enum UnitPrefix
	{
		Yocto = -24,
		Zepto = -21,
		Atto = -18,
		Femto = -15,
		Pico = -12,
		Nano = -9,
		Micro = -6,
		Milli = -3,
		None = 0,
		Kilo = 3,
		Mega = 6,
		Giga = 9,
		Tera = 12,
		Peta = 15,
		Exa = 18,
		Zetta = 21,
		Yotta = 24,
	}
}
