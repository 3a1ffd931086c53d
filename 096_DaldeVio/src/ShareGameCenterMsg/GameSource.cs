/*
 * Sources a game entry can come from, numbered 0 to 7, with GameSource_None as the zero default.
 */
namespace ShareGameCenterMsg
{
	public enum GameSource
	{
		GameSource_None,
		GameSource_AnchorRecommend,
		GameSource_AnchorGameCard,
		GameSource_HomepageGamesCard,
		GameSource_LiveRoomGameHall,
		GameSource_GameHallDetails,
		GameSource_LiveRoomGameBanner,
		GameSource_RoomGameCustomMade
	}
}
