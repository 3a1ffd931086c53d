/*
 * Message notice kinds numbered 0 to 3; room chat is 0 and therefore the default.
 */
namespace ZENTERIX {
    public enum EMsgNoticeType
    {
        MSGNOTICE_TYPE_ROOMCHAT = 0,
        MSGNOTICE_TYPE_SYSMSG = 1,
        MSGNOTICE_TYPE_SYSCHAT = 2,
        MSGNOTICE_TYPE_SYSSUBSCRIBE = 3
    }
}
