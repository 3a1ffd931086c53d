namespace Zenterix.ExtraBoxs.Module.MoreButton
{
    /// <summary>
    /// Button types of the panel, as the callers of ShowExtraButton number them: 1 the treasure box,
    /// 2 the gamble, 6 the order button (it must pass the registration of LoadActivityCtrls, where
    /// the reserve panel holds the order weight), 8 the reception data (012 posts it as extra box 5,
    /// "接待数据"). ACTIVITY is the iDictType 3 (int id) of the DIY activity buttons. The rest are
    /// numbered on; the code gives no numbers for them.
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
        kExtraReservePanelCtrl = 6,
        KExtraAnchorRecommend = 7,
        kExtraJiaoYouReceptionCtrl = 8,
        kExtraRanking = 9,
        kExtraMiniPrograms = 10,
    }

    public enum ExtraBtnsWeight
    {
        NONE = 0,
        kExtraBtnsWeightTreasureBox,
        kExtraBtnsWeightGambleView,
        kExtraBtnsWeightAccompanyOrder,
        // The TV button, which the TV panel shows while its room runs a TV; no weight in the code: the next.
        kExtraBtnsWeightTVView,
    }
}
