namespace ZENTERIX
{
    // The server's values the person card sends and reads. The code gives no numbers: the noble
    // states leave 0 for a user with none, the others are numbered from 0.
    public enum ENobleStatus
    {
        EN_ACTIVATING = 1,
        EN_KEEPING = 2
    }

    public enum EUserLevelType
    {
        EULT_LEVEL_EXP = 0
    }

    public enum ECardPkgTemplete
    {
        ECPT_Mobile_android = 0
    }

    public enum ECusCardSenceType
    {
        ECCST_PERSONAL_PAGE = 0
    }

    public enum ECardPackItemType
    {
        ECPIT_TICKET = 0
    }
}
