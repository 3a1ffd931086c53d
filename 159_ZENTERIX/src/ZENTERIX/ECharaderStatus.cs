/*
 * Four status values numbered 0 to 3, with E_CHARADE_LOGOUT as the zero default.
 */
namespace ZENTERIX
{
	public enum ECharaderStatus
	{
		E_CHARADE_LOGOUT,
		E_CHARADE_PART_RUNNING,
		E_CHARADE_PART_STOP,
		E_CHARADE_ROUND_STOP
	}
}
