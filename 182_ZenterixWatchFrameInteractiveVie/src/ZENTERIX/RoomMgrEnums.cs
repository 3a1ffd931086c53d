namespace ZENTERIX
{
    // The room-manager enums under the names this pane gives them; 140 holds the same enums under
    // other member names, and these stand before them here. The numbers follow 140's where the
    // meaning matches (guild position, auditor and mute actions); see the README.
    public enum EAuditorUserType
    {
        EAUT_NOT_AUDITOR = 0,
        EAUT_AUDITOR = 1,
        EAUT_PRESIDENT = 2,
        EAUT_GUARD = 3,
        EAUT_DEMO_AUDITOR = 4,
        EUT_ADMIN = 5,
        EUT_GUILD = 6,
        EUT_MODERATOR = 7
    }

    public enum EGuildPos
    {
        GUILD_POS_MEMBER = 0,
        GUILD_POS_CHAIRMAN = 1,
        GUILD_POS_VICE_CHAIRMAN = 2,
        GUILD_POS_ADMIN = 3
    }

    public enum EAuditorAction
    {
        EAA_Add = 1,
        EAA_DEL = 2,
        EAA_SET = EAA_Add,
        EAA_UNSET = EAA_DEL
    }

    public enum EMutedAction
    {
        EMA_Mute = 0,
        EMA_AddMutedList = 1,
        EMA_AddForbidIdList = 2
    }
}
