/*
 * Three states: SDEFAULT is 0, SONLINE is 1 and SOFFLINE is 2.
 */
namespace ZENTERIX
{
	public enum EMatchState
	{
		SDEFAULT,
		SONLINE,
		SOFFLINE
	}
}
