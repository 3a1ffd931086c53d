/*
 * Describes advertisement polling settings as nested Jce structures. AdvertiseConfig holds one
 * AdvertiseItemInfo per ad slot. Each item holds a switch, a date string, a close count and a
 * string-keyed map of per-room AdvertiseRoomInfo entries. Reading AdvertiseConfig calls each
 * item's own ReadFrom, which in turn reads the room map, so every level uses tags only for its own
 * fields.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.TeldaTix
{
    /// <summary>
    /// Per-room state: whether ads are on (tag 0) and how many times they were closed (tag 1).
    /// </summary>
    public class AdvertiseRoomInfo : JceStruct
    {
        public bool Switch { get; set; } = true;
        public int CloseCount = 0;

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
    };

    public class AdvertiseItemInfo : JceStruct
    {
        public bool Switch { get; set; } = true;
        public string CurDate = "";
        public int CloseCount = 0;
        /// <summary>
        /// Stays null until ReadFrom finds a map at tag 3 or a caller assigns one.
        /// </summary>
        public Dictionary<string, AdvertiseRoomInfo> RoomAdCloseInfoMap = null;

        public override void ReadFrom(JceInputStream _is)
        {
            Switch = _is.Read(Switch, 0, false);
            CurDate = _is.Read(CurDate, 1, false);
            CloseCount = _is.Read(CloseCount, 2, false);
            RoomAdCloseInfoMap = (Dictionary<string, AdvertiseRoomInfo>)_is.Read<Dictionary<string, AdvertiseRoomInfo>>(RoomAdCloseInfoMap, 3, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(Switch, 0);
            _os.Write(CurDate, 1, false);
            _os.Write(CloseCount, 2);
            _os.Write(RoomAdCloseInfoMap, 3);
        }
    };

    //广告轮询配置
    public class AdvertiseConfig : JceStruct
    {
        /// <summary>
        /// Each slot starts as a new AdvertiseItemInfo with Switch true. That instance is passed to
        /// Read as the value to keep, so a missing tag leaves a default item rather than null.
        /// </summary>
        public AdvertiseItemInfo XfqAdvertise { get; set; } = new AdvertiseItemInfo();  //悬浮窗配置
        public AdvertiseItemInfo TopBannerAdvertise { get; set; } = new AdvertiseItemInfo();        //TopicBanner配置
        public AdvertiseItemInfo TitleAdvertise { get; set; } = new AdvertiseItemInfo();    //标题栏配置
        public AdvertiseItemInfo NaviAdvertise { get; set; } = new AdvertiseItemInfo();  //UG_波幅栏配置 （为何没有箱子广场banner区轮播)
        public AdvertiseItemInfo SearchAdvertise { get; set; } = new AdvertiseItemInfo();   //搜索框配置


        /// <summary>
        /// Reads the slots at tags 0 to 4, the same order in which WriteTo writes them.
        /// </summary>
        public override void ReadFrom(JceInputStream ins)
        {
            XfqAdvertise = (AdvertiseItemInfo)ins.Read<AdvertiseItemInfo>(XfqAdvertise, 0, false);
            TopBannerAdvertise = (AdvertiseItemInfo)ins.Read<AdvertiseItemInfo>(TopBannerAdvertise, 1, false);
            TitleAdvertise = (AdvertiseItemInfo)ins.Read<AdvertiseItemInfo>(TitleAdvertise, 2, false);
            NaviAdvertise = (AdvertiseItemInfo)ins.Read<AdvertiseItemInfo>(NaviAdvertise, 3, false);
            SearchAdvertise = (AdvertiseItemInfo)ins.Read<AdvertiseItemInfo>(SearchAdvertise, 4, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(XfqAdvertise, 0);
            ous.Write(TopBannerAdvertise, 1);
            ous.Write(TitleAdvertise, 2);
            ous.Write(NaviAdvertise,3);
            ous.Write(SearchAdvertise, 4);
        }
    }
};
