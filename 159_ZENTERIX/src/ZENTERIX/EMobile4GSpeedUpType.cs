/*
 * Four speed-up types numbered 0 to 3, with E_UNI as the zero default.
 */
namespace ZENTERIX
{
	public enum EMobile4GSpeedUpType
	{
		E_UNI,
		E_TEL,
		E_CNM,
		E_ALY
	}
}
