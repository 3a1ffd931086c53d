/*
 * Game message kinds with negative codes, counting down from -1.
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
