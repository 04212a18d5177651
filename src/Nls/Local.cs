namespace Agilent.BELDEREX.Nls.Local
{
	// Holds no type; the descriptor coordinators name it in a using directive.
}
