namespace Zenterix.WatchFrame.PropertyView.ViewModel
{
    // The send answer codes; the boat lotto (179) names the same texts under the numbers 0 and 2 to 16.
    public enum EPropRetCode
    {
        EPR_COMSUME_SUCCESS = 0,
        EPR_COMSUME_FAIL = 2,
        EPR_NOT_ENOUGH_HUYABI_TO_BUY = 3,
        EPR_NOT_ENOUGH_LEVEL_TO_BUY = 4,
        EPR_TIME_LIMIT = 5,
        EPR_FEE_PLAT_CLOSE = 6,
        EPR_RET_INFO_ERROR = 7,
        EPR_TYPE_INFO_ERROR = 8,
        EPR_OVER_LIMIT = 9,
        EPR_ELRILIA_RET_FAIL = 10,
        EPR_ANTI_BRUSH_RET_FAIL = 11,
        EPR_PARAM_ERROR = 12,
        EPR_MATERIAL_NOT_ENOUGH = 13,
        EPR_HUYABI_FREEZE = 14,
        EPR_OVER_FREQ_LIMIT = 15,
        EPR_ORDER_EXIST = 16
    }

    // The flower is the free gift 4, whose count the panel keeps (iTigerFoodCount).
    public enum PropsId
    {
        FLOWER_ID = 4
    }

    // Template bits of a gift: the list is asked for with template 65, the two the panel tests.
    public enum TemplateType
    {
        TEMPLATETYPE_PROMOTERWATCH = 1,
        TEMPLATETYPE_METTING = 64
    }

    // The card package codes give no values; numbered from 0.
    public enum CardTemplateType
    {
        CARDTEMPLATETYPE_PROPS = 0
    }

    public enum CardDataReqSource
    {
        CARDDATAREQSOURCE_PROPSPANEL = 0
    }

    public enum CardItemType
    {
        ITEMTYPE_PROPS = 0
    }
}
