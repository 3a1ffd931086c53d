/*
 * Jce-serialized state for closing ads: a global switch, a date string, a close count and a map of
 * per-key room entries. Each room entry holds its own switch and close count. Each struct reads
 * and writes its fields under the same tag numbers in the same order, so a written struct reads
 * back into matching fields.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace Zenterix.WatchPageEx.Advertise.Model
{
    /// <summary>
    /// 广告关闭控制项
    /// </summary>
    public class AdvertiseItemInfo : JceStruct
    {
        /// <summary>
        /// 广告主开关
        /// </summary>
        public bool Switch { get; set; } = true;

        /// <summary>
        /// 当天日期 格式 20210531
        /// </summary>
        public string CurDate { get; set; } = "";

        /// <summary>
        /// 广告关闭会策略数
        /// </summary>
        public int CloseCount { get; set; }

        /// <summary>
        /// K:游戏名 V:直播间信息
        /// </summary>
        public Dictionary<string, AdvertiseRoomInfo> RoomAdCloseInfoMap;

        public override void ReadFrom(JceInputStream _is)
        {
            Switch = _is.Read(Switch, 0, false);
            CurDate = _is.Read(CurDate, 1, false);
            CloseCount = _is.Read(CloseCount, 2, false);
            // The map is read with the current field as its template and cast back to the
            // dictionary type. Tags 0 to 3 here must stay aligned with WriteTo.
            RoomAdCloseInfoMap = (Dictionary<string, AdvertiseRoomInfo>)_is.Read(RoomAdCloseInfoMap, 3, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(Switch, 0);
            _os.Write(CurDate, 1, true);
            _os.Write(CloseCount, 2);
            _os.Write(RoomAdCloseInfoMap, 3);
        }
    }

    /// <summary>
    /// 直播间信息
    /// </summary>
    public class AdvertiseRoomInfo : JceStruct
    {
        /// <summary>
        /// 广告房间开关
        /// </summary>
        public bool Switch { get; set; } = true;

        /// <summary>
        /// 房间主的关闭广告数
        /// </summary>
        public int CloseCount;

        public override void ReadFrom(JceInputStream _is)
        {
            Switch = _is.Read(Switch, 0, false);
            CloseCount = _is.Read(CloseCount, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(Switch, 0);
            _os.Write(CloseCount, 1);
        }
    }
}
