namespace Zenterix.ExtraBoxs.Module.MoreButton
{
    /// <summary>
    /// Button types of the panel. 1, 2, 6 and 8 are the numbers the callers pass to
    /// ShowExtraButton (treasure box, gamble, order, the notice's anchor recommend); ACTIVITY is the
    /// iDictType 3 (int id) that DIY activity buttons carry; the rest are numbered on.
    /// </summary>
    public enum ExtraBtnsType
    {
        NONE = 0,
        kExtraTreasureBox = 1,
        kExtraGamble = 2,
        kExtraGambleView = 2,
        ACTIVITY = 3,
        kExtraTVView = 4,
        kExtraSysMessageBox = 5,
        kExtraAccompanyOrder = 6,
        kExtraReservePanelCtrl = 7,
        KExtraAnchorRecommend = 8,
        kExtraRanking = 9,
        kExtraMiniPrograms = 10,
        kExtraJiaoYouReceptionCtrl = 11,
    }

    public enum ExtraBtnsWeight
    {
        NONE = 0,
        kExtraBtnsWeightTreasureBox,
        kExtraBtnsWeightGambleView,
        kExtraBtnsWeightAccompanyOrder,
    }
}
