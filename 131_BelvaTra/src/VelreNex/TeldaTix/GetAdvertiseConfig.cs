/*
 * Enums and Jce structs describe ad placements and how often a user has closed them.
 * AdvertiseConfig nests one AdvertiseItemInfo per placement. Each item holds an on/off switch, the
 * date its close count belongs to, that day's count, and a string-keyed map of AdvertiseRoomInfo
 * with the same switch and count per room. Serialisation descends through these levels: each
 * ReadFrom and WriteTo handles its own tags and hands nested structs and the map to the stream.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.TeldaTix
{
    public enum ShowType
    {
        None = -1,
        Xfq = 0,//懸浮球
        Banner = 1,//频道banner
        Title = 2,//标题
        Search = 3,
        Navi = 4,
        Video = 5,//封面视频
        Reward = 6,//中奖广告
        Offline = 7,//离场广告
    }

    /// <summary>
    /// AdReqType numbers its members separately from ShowType: Video, Reward and Offline are 2, 3
    /// and 4 here but 5, 6 and 7 in ShowType.
    /// </summary>
    public enum AdReqType
    {
        None = -1,
        Room = 0,
        OutRoom = 1,
        Video = 2,
        Reward = 3,
        Offline = 4
    }

    /// <summary>
    /// 单个广告位信息:封闭期配置相关
    /// </summary>
    public class AdvertiseItemInfo : JceStruct
    {
        /// <summary>
        /// 是否开启
        /// </summary>
        public bool Switch { get; set; } = true;

        /// <summary>
        /// 当前日期
        /// </summary>
        public string CurDate = "";

        /// <summary>
        /// 当前日期关闭总次数
        /// </summary>
        public int CloseCount;

        /// <summary>
        /// 单个房间的开关:在房间的关闭计数
        /// </summary>
        public Dictionary<string, AdvertiseRoomInfo> RoomAdCloseInfoMap;

        /// <summary>
        /// An optional tag missing from the stream leaves the value that was passed in, so an item
        /// read from data without tag 0 keeps Switch true from its initializer.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            Switch = _is.Read(Switch, 0, false);
            CurDate = _is.Read(CurDate, 1, false);
            CloseCount = _is.Read(CloseCount, 2, false);
            RoomAdCloseInfoMap = (Dictionary<string, AdvertiseRoomInfo>)_is.Read(RoomAdCloseInfoMap, 3, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(Switch, 0);
            _os.Write(CurDate, 1, false);
            _os.Write(CloseCount, 2);
            _os.Write(RoomAdCloseInfoMap, 3);
        }
    }

    /// <summary>
    /// 房间级别开关和关闭次数
    /// </summary>
    public class AdvertiseRoomInfo : JceStruct
    {
        public bool Switch { get; set; } = true;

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


    /// <summary>
    /// The placement tags do not follow ShowType: NaviAdvertise is tag 3 and SearchAdvertise is tag
    /// 4, while ShowType gives Search 3 and Navi 4, so an enum value cannot serve as a tag here.
    /// </summary>
    public class AdvertiseConfig : JceStruct
    {
        /// <summary>
        /// Each placement starts as its own new item, so a freshly built config has a non-null
        /// struct for all five tags with every switch on.
        /// </summary>
        public AdvertiseItemInfo XfqAdvertise { get; set; } = new AdvertiseItemInfo();//悬浮球广告开关
        public AdvertiseItemInfo TopBannerAdvertise { get; set; } = new AdvertiseItemInfo();//频道广告开关
        public AdvertiseItemInfo TitleAdvertise { get; set; } = new AdvertiseItemInfo();//标题位广告开关
        public AdvertiseItemInfo NaviAdvertise { get; set; } = new AdvertiseItemInfo();//导航广告开关
        public AdvertiseItemInfo SearchAdvertise { get; set; } = new AdvertiseItemInfo();//搜索广告开关

        public override void ReadFrom(JceInputStream ins)
        {
            XfqAdvertise = (AdvertiseItemInfo) ins.Read(XfqAdvertise, 0, false);
            TopBannerAdvertise = (AdvertiseItemInfo) ins.Read(TopBannerAdvertise, 1, false);
            TitleAdvertise = (AdvertiseItemInfo) ins.Read(TitleAdvertise, 2, false);
            NaviAdvertise = (AdvertiseItemInfo) ins.Read(NaviAdvertise, 3, false);
            SearchAdvertise = (AdvertiseItemInfo) ins.Read(SearchAdvertise, 4, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(XfqAdvertise, 0);
            ous.Write(TopBannerAdvertise, 1);
            ous.Write(TitleAdvertise, 2);
            ous.Write(NaviAdvertise, 3);
            ous.Write(SearchAdvertise, 4);
        }
    }
}
