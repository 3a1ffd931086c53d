/*
 * Advertising structs that nest into one tree. AdvertiseJce maps int keys to AdvertiseInfo, and
 * each AdvertiseInfo maps string keys to AdvertiseItem. AdvertiseJce also holds an AdvertiseConfig
 * with five AdvertiseItemInfo switch records. AdvertiseStateNotice and AdvertiseTrackNotice are
 * separate messages, and the latter nests a PlayInfo. Every class reads and writes the same tag
 * numbers in the same order, so nested structs serialize recursively through the outer Read and
 * Write calls.
 */
using System.Collections;
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.TeldaTix
{
    public class AdvertiseItemInfo : JceStruct
    {
        /// <summary>
        /// Defaults to true, so an item built locally, or read from a stream without tag 0, stays
        /// switched on.
        /// </summary>
        public bool Switch { get; set; } = true; // 开关，默认打开

        /// <summary>
        /// A plain public field rather than a property, empty until it is set or read from tag 1.
        /// </summary>
        public string CurDate = ""; // 曝光记录（today）

        public override void ReadFrom(JceInputStream _is)
        {
            Switch = _is.Read(Switch, 0, false);
            CurDate = _is.Read(CurDate, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(Switch, 0);
            _os.Write(CurDate, 1, false);
        }
    }

    // 视频广告的配置
    public class AdvertiseConfig : JceStruct
    {
        /// <summary>
        /// All five slots start as fresh AdvertiseItemInfo instances, so each has Switch set to
        /// true and WriteTo never passes a null struct on a new config.
        /// </summary>
        public AdvertiseItemInfo XfqAdvertise { get; set; } = new AdvertiseItemInfo(); // 小丰卡视频的配置信息
        public AdvertiseItemInfo TopBannerAdvertise { get; set; } = new AdvertiseItemInfo(); // 头顶banner视频的配置
        public AdvertiseItemInfo TitleAdvertise { get; set; } = new AdvertiseItemInfo();
        public AdvertiseItemInfo NaviAdvertise { get; set; } = new AdvertiseItemInfo(); // 导航广告的配置信息
        public AdvertiseItemInfo SearchAdvertise { get; set; } = new AdvertiseItemInfo(); // 搜索广告的配置信息
        public AdvertiseConfig() { }

        public override void ReadFrom(JceInputStream ins)
        {
            // Each existing instance is handed to Read and the returned object is cast back. The
            // five slots use tags 0 to 4 in declaration order.
            this.XfqAdvertise = (AdvertiseItemInfo)ins.Read(this.XfqAdvertise, 0, false);
            this.TopBannerAdvertise = (AdvertiseItemInfo)ins.Read(this.TopBannerAdvertise, 1, false);
            this.TitleAdvertise = (AdvertiseItemInfo)ins.Read(this.TitleAdvertise, 2, false);
            this.NaviAdvertise = (AdvertiseItemInfo)ins.Read(this.NaviAdvertise, 3, false);
            this.SearchAdvertise = (AdvertiseItemInfo)ins.Read(this.SearchAdvertise, 4, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            // The cast to JceStruct picks the struct overload of Write, which nests the item's own
            // tags 0 and 1 inside this tag.
            ous.Write((JceStruct)this.XfqAdvertise, 0);
            ous.Write((JceStruct)this.TopBannerAdvertise, 1);
            ous.Write((JceStruct)this.TitleAdvertise, 2);
            ous.Write((JceStruct)this.NaviAdvertise, 3);
            ous.Write((JceStruct)this.SearchAdvertise, 4);
        }
    }

    // 视频广告的信
    public class AdvertiseInfo : JceStruct
    {
        /// <summary>
        /// Id and ShowType start at -1 and Seq at 0; these defaults are what a reader keeps for any
        /// tag missing from the stream.
        /// </summary>
        public int Id = -1;
        public int ShowType = -1;
        public int Seq;
        /// <summary>
        /// Keyed by string, with each value an AdvertiseItem serialized recursively at tag 3. The
        /// map starts empty rather than null.
        /// </summary>
        public Dictionary<string, AdvertiseItem> MapAdvertiseInfo = new Dictionary<string, AdvertiseItem>();

        public override void ReadFrom(JceInputStream ins)
        {
            this.Id = ins.Read(this.Id, 0, false);
            this.ShowType = ins.Read(this.ShowType, 1, false);
            this.Seq = ins.Read(this.Seq, 2, false);
            this.MapAdvertiseInfo = (Dictionary<string, AdvertiseItem>)ins.Read(this.MapAdvertiseInfo, 3, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(this.Id, 0);
            ous.Write(this.ShowType, 1);
            ous.Write(this.Seq, 2);
            ous.Write((IDictionary)this.MapAdvertiseInfo, 3);
        }
    }

    // 视频广告的信
    public class AdvertiseItem : JceStruct
    {
        /// <summary>
        /// Nine string fields default to empty and the two ints default to zero. The eleven fields
        /// take tags 0 to 10 in declaration order, with the ints at tags 7 and 10.
        /// </summary>
        public string Id = "";
        public string ImageUrl = "";
        public string IconUrl = "";
        public string Title = "";
        public string Description = "";
        public string LandingUrl = "";
        public string Se = "";
        public int InteractionType;
        public string VideoUrl = "";
        public string Brand = "";
        //广告时长
        public int VideoDuration = 0;
        public override void ReadFrom(JceInputStream ins)
        {
            this.Id = ins.Read(this.Id, 0, false);
            this.ImageUrl = ins.Read(this.ImageUrl, 1, false);
            this.IconUrl = ins.Read(this.IconUrl, 2, false);
            this.Title = ins.Read(this.Title, 3, false);
            this.Description = ins.Read(this.Description, 4, false);
            this.LandingUrl = ins.Read(this.LandingUrl, 5, false);
            this.Se = ins.Read(this.Se, 6, false);
            this.InteractionType = ins.Read(this.InteractionType, 7, false);
            this.VideoUrl = ins.Read(this.VideoUrl, 8, false);
            this.Brand = ins.Read(this.Brand, 9, false);
            this.VideoDuration = ins.Read(this.VideoDuration, 10, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(this.Id, 0, false);
            ous.Write(this.ImageUrl, 1, false);
            ous.Write(this.IconUrl, 2, false);
            ous.Write(this.Title, 3, false);
            ous.Write(this.Description, 4, false);
            ous.Write(this.LandingUrl, 5, false);
            ous.Write(this.Se, 6, false);
            ous.Write(this.InteractionType, 7);
            ous.Write(this.VideoUrl, 8, false);
            ous.Write(this.Brand, 9, false);
            ous.Write(this.VideoDuration, 10);
        }
    }

    // 存储广告信服
    public class AdvertiseJce : JceStruct
    {
        /// <summary>
        /// Outer map keyed by int; each value is an AdvertiseInfo that holds its own string-keyed
        /// item map. The map starts empty.
        /// </summary>
        public Dictionary<int, AdvertiseInfo> MapAllAdvertiseInfo = new Dictionary<int, AdvertiseInfo>();
        /// <summary>
        /// Not initialized, so it is null until ReadFrom runs or a caller assigns it.
        /// </summary>
        public AdvertiseConfig AdvertiseConfig;
        /// <summary>
        /// Starts at -1, which is none of the listed values 0, 1 or 2.
        /// </summary>
        public int AdReqType = -1; // 0:普通类型, 1:主播坐下号播类型 2. 主播直播类型

        public override void ReadFrom(JceInputStream ins)
        {
            this.MapAllAdvertiseInfo = (Dictionary<int, AdvertiseInfo>)ins.Read(this.MapAllAdvertiseInfo, 0, false);
            // When AdvertiseConfig is still null, a new AdvertiseConfig is passed instead, so Read
            // always gets a non-null instance for tag 1.
            this.AdvertiseConfig = (AdvertiseConfig)ins.Read(this.AdvertiseConfig ?? new AdvertiseConfig(), 1, false);
            this.AdReqType = ins.Read(this.AdReqType, 2, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write((IDictionary)this.MapAllAdvertiseInfo, 0);
            ous.Write((JceStruct)this.AdvertiseConfig, 1);
            ous.Write(this.AdReqType, 2);
        }
    }

    // 广告状态通知
    public class AdvertiseStateNotice : JceStruct
    {
        public bool IsTopShow;
        public override void ReadFrom(JceInputStream ins)
        {
            IsTopShow = ins.Read(IsTopShow, 0, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(IsTopShow, 0);
        }
    }

    //广告播放信息
    public class PlayInfo : JceStruct
    {
        /// <summary>
        /// The four ints default to 300, 1, 0 and 1, and these values stay in place for any tag
        /// missing from a read stream.
        /// </summary>
        public int CurrentProgress { get; set; } = 300;
        public int Voice { get; set; } = 1;
        public int PlayProgress { get; set; }
        public int Frame { get; set; } = 1;

        public override void ReadFrom(JceInputStream _is)
        {
            CurrentProgress = _is.Read(CurrentProgress, 0, false);
            Voice = _is.Read(Voice, 1, false);
            PlayProgress = _is.Read(PlayProgress, 2, false);
            Frame = _is.Read(Frame, 3, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(CurrentProgress, 0);
            _os.Write(Voice, 1);
            _os.Write(PlayProgress, 2);
            _os.Write(Frame, 3);
        }
    }
    // 上报广告相关数据到kfc使用
    public class AdvertiseTrackNotice : JceStruct
    {
        public int TrackType; // 当前的埋点类型，值参考 py::ADTrackDot
        public int ShowType;
        public string LandingUrl = "";
        public string Se = "";
        public string Id = "";
        /// <summary>
        /// Null until set. ReadFrom passes a fresh PlayInfo whenever it is null, so Read is never
        /// handed null for tag 5.
        /// </summary>
        public PlayInfo AdPlayInfo { get; set; }
        public bool CloseNeedEnv;
        public override void ReadFrom(JceInputStream ins)
        {
            TrackType = ins.Read(TrackType, 0, false);
            ShowType = ins.Read(ShowType, 1, false);
            LandingUrl = ins.Read(LandingUrl, 2, false);
            Se = ins.Read(Se, 3, false);
            Id = ins.Read(Id, 4, false);
            AdPlayInfo = (PlayInfo)ins.Read(AdPlayInfo ?? new PlayInfo(), 5, false);
            CloseNeedEnv = ins.Read(CloseNeedEnv, 6, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(TrackType, 0);
            ous.Write(ShowType, 1);
            ous.Write(LandingUrl, 2, false);
            ous.Write(Se, 3, false);
            ous.Write(Id, 4, false);
            // The JceStruct cast selects the struct overload, which nests PlayInfo's tags 0 to 3
            // under tag 5.
            ous.Write((JceStruct)AdPlayInfo, 5);
            ous.Write(CloseNeedEnv, 6);
        }
    }
}
