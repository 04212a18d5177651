namespace Agilent.BELDEREX.Nls.Local
{
	// Holds no type yet; coordinators import it.
}
