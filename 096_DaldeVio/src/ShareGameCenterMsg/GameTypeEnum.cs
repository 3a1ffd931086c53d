/*
 * Game types run from MobileGame = 1 to MiniGame = 5, so 0 has no name.
 */
namespace ShareGameCenterMsg
{
	public enum GameTypeEnum
	{
		MobileGame = 1,
		WebGame,
		PCGame,
		H5Game,
		MiniGame
	}
}
