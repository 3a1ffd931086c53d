using ZENTERIX;

namespace ZENTERIX
{
    public enum EMSectionType {
         GAMELIVE = 1 ,                   //	直播
         SHENJING =  2 ,             //	神迹视频
         IXRANIA         =  3,         //	视频
         SHENJING_VIDEO  =   4 ,         //	微视频
         YYENT    = 5,                   //YY直播
         MATCHZONE    = 6,               //赛事专区
         GAMETALK     = 7 ,              //赛事讨论
         COMMUNITY_TAB = 8,             //社区tab页页面
         ENT_TAB       = 9,             //泛娱乐tab页页面
         MATCH_REC_TAB = 10,            //赛事投 推荐页
         SUBSCRIBE_TAB = 11,            //关注页
}


    /// <summary>
    /// These numbers differ from EMBigCardType: CARD_AD is 4 here and BIGCARD_AD is 3, so one type
    /// cannot be cast straight to the other.
    /// </summary>
    public enum EMCardType
    {
        CARD_LIVE = 0,       //直播
        CARD_MOMENT = 1,         //视频、帖子、主播动态
        CARD_ACTIVITY_MODULE = 2,                //活动模块
        CARD_VIDEO_MODULE = 3,               //视频模块
        CARD_AD = 4,                 //广告
        CARD_GAME_THEME = 5,                 //游戏主题
        CARD_MIX = 6, //混搭卡片
        CARD_DYNAMIC = 7,                //动态化卡片
        CARD_DUEL = 8,
        CARD_PC_EMULATOR = 9,
    };

        /// <summary>
        /// 卡片类型（决定了优先级
        /// </summary>
    public enum EMBigCardType
    {
        BIGCARD_LIVE                = 0, //直播
        BIGCARD_ACTIVITY_MODULE     = 1, //活动模块
        BIGCARD_VIDEO_MODULE        = 2, //视频模块
        BIGCARD_AD                  = 3, //广告
        BIGCARD_GAME_THEME          = 4, //游戏主题
        BIGCARD_LIVE_THEME          = 5, //直播模板主题
        BIGCARD_DYNAMIC             = 6, //动态化卡片
    }
}
