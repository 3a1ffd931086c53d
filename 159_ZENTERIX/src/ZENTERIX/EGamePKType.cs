/*
 * A single type, E_GAME_PK_NORMAL, which has the value 0.
 */
namespace ZENTERIX
{
	public enum EGamePKType
	{
		E_GAME_PK_NORMAL
	}
}
