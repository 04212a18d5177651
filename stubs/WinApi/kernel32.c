/* Stand-in for Windows' kernel32.dll (not Windows itself): Beep, which NumericTextFieldCoordinator
 * calls on a step past the range. There is no speaker to drive; it succeeds silently.
 * GuiModels.dll.config maps kernel32.dll here under Mono. */
int Beep(unsigned int frequency, unsigned int duration)
{
	(void)frequency;
	(void)duration;
	return 1;
}
