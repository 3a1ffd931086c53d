using System.Linq;

namespace VelreNex.WelriVo
{
    /// <summary> 发往视频控制条相关模块的消息类型定义 </summary>
    public enum ExtraBoxType : int
    {
        /// <summary> 未知宝箱类型 </summary>
        KExtraBoxUnknown = 0,
        /// <summary> 宝箱 </summary>
        KExtraBoxTreasureBox = 1,
        /// <summary> 看牌 </summary>
        KExtraBoxGambleView = 2,
        /// <summary> 看电视 </summary>
        KExtraBoxTvView = 3,
        /// <summary> 接单大厅 </summary>
        KExtraBoxJYOrder = 4,
        /// <summary> 礼物模块 </summary>
        KextraBoxJYRecption = 5,
    };

    /// <summary> VideoType </summary>
    public enum VideoType : int
    {
        /// <summary> 从后端得到的videoType </summary>
        Null = 0,
        /// <summary> 实时 </summary>
        Live = 1,
        /// <summary> 点播 </summary>
        Vod = 2,
        /// <summary> 历史回看 </summary>
        HistoryReplay = 3,
        /// <summary> 实时回放 </summary>
        RealTimeReplay = 4,
    }

    /// <summary>
    /// Identifies which module opened the JiaoYou view; FromNone means no source was given.
    /// </summary>
    public enum PullJiaoYouFrom : int
    {
        // none from ...
        FromNone = 0,

        // 从送礼模块拉起
        FromSendgift = 1,

        // 从订单模块拉起
        FromOrderModule = 2,
    }
}
