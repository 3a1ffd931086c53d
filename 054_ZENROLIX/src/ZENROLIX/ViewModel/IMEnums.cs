namespace ZENROLIX.ViewModel
{
    /// <summary>
    /// Bits of a session's iRelation, as the server sends them: bit 0 subscribed, bit 2 blacklisted.
    /// </summary>
    public enum MessageRelation
    {
        MR_STRANGER = 0,
        MR_FRIEND = 1,
        MR_BLACK = 4,
    }

    /// <summary>
    /// A session's iSessionType: 1 the official account, 2 a session opened with a user from the
    /// contacts.
    /// </summary>
    public enum MsgSessionType
    {
        MST_OfficialMsg = 1,
        MST_User = 2,
    }

    /// <summary>
    /// A session's iMsgSent: 1 when the user has replied, so it is no longer a stranger's.
    /// </summary>
    public enum MsgSentStatus
    {
        CAN_REPLY = 1,
    }

    /// <summary>
    /// iDataType -1 marks the header row above a fully shown message list.
    /// </summary>
    public enum MsgItemType
    {
        MIT_INVALID = -1,
    }
}
