/*
 * Cross-message type codes, all negative, from -1 down to -3.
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
