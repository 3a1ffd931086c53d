/*
 * Cross message type ids, all negative, running from InsertGame at -1 to GameState at -3.
 */
namespace ShareGameCenterMsg.CrossMsg
{
	public enum CrossGameMsgTypeEnum
	{
		InsertGame = -1,
		GetGame = -2,
		GameState = -3
	}
}
