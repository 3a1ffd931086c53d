using BelvaTra.MsgBus;
using Wup.Jce;

namespace VelreNex.TeldaTix
{
    // 广告请求类型
    public enum EAdReqType
    {
        /// <summary>
        /// -1 marks an invalid request type; valid values start at 0.
        /// </summary>
        None = -1,                      // 错误值
        Room = 0,                       // 房间
        OutRoom = 1,                    // 大厅
        TreasureBox = 2,                // 宝箱
        Reward = 3,                     // 中奖
        Offline = 4,                    // 下播
        AdvCard = 5,                    // 广告投放卡
        SmallWindmill = 6,              // 风车
        Banner = 7,                     // banner
        PreRoll = 8,                    // 暖场视频
    }
 }
