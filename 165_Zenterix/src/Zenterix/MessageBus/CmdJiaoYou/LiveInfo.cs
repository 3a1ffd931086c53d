using System.Collections.Generic;

namespace Zenterix.MessageBus.CmdJiaoYou
{
    /// <summary>
    /// 开播返回的信息
    /// </summary>
    public partial class LiveInfo
    {
        /// <summary>
        /// Raw byte payloads in plain fields with no initializer, so both are null until assigned.
        /// </summary>
        public List<byte> beginLiveRspTafByte;

        /// <summary>
        /// Set independently of beginLiveRspTafByte; either one may be null while the other is
        /// filled.
        /// </summary>
        public List<byte> liveMeetingSyncNoticeTafByte;

        /// <summary>
        /// 游戏ID
        /// </summary>
        public int iGameId { get; set; }

        /// <summary>
        /// TID
        /// </summary>
        public long lTid { get; set; }

        /// <summary>
        /// SID
        /// </summary>
        public long lSid { get; set; }

        /// <summary>
        /// PID
        /// </summary>
        public long lPid { get; set; }

        /// <summary>
        /// YYide
        /// </summary>
        public long lYYid { get; set; }

        /// <summary>
        /// LiveId is long, while iRoomId and iGameId below are int.
        /// </summary>
        public long LiveId { get; set; }

        /// <summary>
        /// 开播房间Id
        /// </summary>
        public int iRoomId { get; set; }

        /// <summary>
        /// 直播类型
        /// </summary>
        public int iSourceType { get; set; }

        /// <summary>
        /// 语音直播间
        /// </summary>
        public bool bRoomSecret { get; set; }

        /// <summary>
        /// 视频窗体句柄 耳聋模式下为0
        /// </summary>
        public int iVideoWndHandle { get; set; }

        /// <summary>
        /// 是否直接开图像直播
        /// </summary>
        public bool bIsHasVideo { get; set; }

    }
}
