/*
 * Three progress events numbered 0 to 2, with E_GAMEPK_PROGRESS_DEFAULT as the zero default.
 */
namespace ZENTERIX
{
	public enum EGamePKProgressEvent
	{
		E_GAMEPK_PROGRESS_DEFAULT,
		E_GAMEPK_PROGRESS_KILL_NORMAL,
		E_GAMEPK_PROGRESS_KILL_BACKHP
	}
}
