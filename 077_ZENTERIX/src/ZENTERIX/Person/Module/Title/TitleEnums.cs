namespace Zenterix.Person.Module.Title
{
    // The server's enums as the title bar reads them; only the gender values are seen elsewhere in
    // the code (0 is female), the others follow the order in which the code names them.
    public enum EUserGenderType
    {
        GENDER_WOMAN = 0,
        GENDER_MAN = 1
    }

    public enum ENobleStatus
    {
        NOT_ACTIVATE = 0,
        ACTIVATE = 1,
        UNREAL_ACTIVATE = 2
    }

    public enum EModuleType
    {
        EM_USER_LEVEL_EXP_PRIVI_WITH_EXTINFO = 1
    }

    public enum ECardPackTempleteType
    {
        CARD_PACK_TEMPLETE_MOBILE = 1
    }

    public enum EUserCardSource
    {
        USER_CARD_SRC_KIWIMAINPER = 1
    }

    public enum EGiftItemType
    {
        EGIFT_ITEM_YELLOW_DIAMOND = 1,
        EGIFT_ITEM_GIFT_TICKET = 2,
        EGIFT_ITEM_YELLOW_BEAN = 3
    }
}
