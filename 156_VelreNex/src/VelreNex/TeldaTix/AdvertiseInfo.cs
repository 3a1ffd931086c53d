/*
 * Holds advertising slot data, per-slot switches, playback progress and tracking notices, all
 * serialized as Jce structs by numeric tag. AdvertiseJce is the top-level container: it maps an
 * int key to AdvertiseInfo, and each AdvertiseInfo maps string keys to AdvertiseItem records. The
 * container also carries an AdvertiseSwitch and a request type. AdvertiseTrackNotice embeds a
 * PlayInfo under tag 5, while AdvertiseStateNotice and GlobalAdSwitch each carry a single flag.
 * Each ReadFrom reads the same tags its WriteTo writes, so a tag changed on one side alone breaks
 * the other.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.TeldaTix
{
    public class AdvertiseInfo : JceStruct
    {
        /// <summary>
        /// Id and ShowType start at -1 and Seq at 0; these are the values a fresh instance writes
        /// at tags 0, 1 and 2.
        /// </summary>
        public int Id = -1;
        public int ShowType = -1;
        public int Seq;

        /// <summary>
        /// Starts empty rather than null and travels whole under tag 3.
        /// </summary>
        public Dictionary<string, AdvertiseItem> MapAdvertiseInfo = new Dictionary<string, AdvertiseItem>();

        public override void ReadFrom(JceInputStream ins)
        {
            Id = ins.Read(Id, 0, false);
            ShowType = ins.Read(ShowType, 1, false);
            Seq = ins.Read(Seq, 2, false);
            MapAdvertiseInfo = (Dictionary<string, AdvertiseItem>) ins.Read(MapAdvertiseInfo, 3, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(Id, 0);
            ous.Write(ShowType, 1);
            ous.Write(Seq, 2);
            ous.Write(MapAdvertiseInfo, 3);
        }
    }

    /// <summary>
    /// Sixteen fields numbered 0 to 15 in declaration order, mostly strings plus two ints and a
    /// long. A field added at tag 16 or above leaves every existing tag intact.
    /// </summary>
    public class AdvertiseItem : JceStruct
    {
        public string Id = "";
        public string ImageUrl = "";
        public string IconUrl = "";
        public string Title = "";
        public string Description = "";
        public string ElementDescription = "";
        public string LandingUrl = "";
        public string Se = "";
        public int InteractionType;
        public string VideoUrl = "";
        public string Brand = "";
        public int VideoDuration;
        public string TransferVideoUrl = "";
        public string FirstFrameUrl = "";
        public string ActionTxt = "";
        /// <summary>
        /// Last field, tag 15, written through the long overload.
        /// </summary>
        public long lPid;

        public override void ReadFrom(JceInputStream ins)
        {
            Id = ins.Read(Id, 0, false);
            ImageUrl = ins.Read(ImageUrl, 1, false);
            IconUrl = ins.Read(IconUrl, 2, false);
            Title = ins.Read(Title, 3, false);
            Description = ins.Read(Description, 4, false);
            ElementDescription = ins.Read(ElementDescription, 5, false);
            LandingUrl = ins.Read(LandingUrl, 6, false);
            Se = ins.Read(Se, 7, false);
            InteractionType = ins.Read(InteractionType, 8, false);
            VideoUrl = ins.Read(VideoUrl, 9, false);
            Brand = ins.Read(Brand, 10, false);
            VideoDuration = ins.Read(VideoDuration, 11, false);
            TransferVideoUrl = ins.Read(TransferVideoUrl, 12, false);
            FirstFrameUrl = ins.Read(FirstFrameUrl, 13, false);
            ActionTxt = ins.Read(ActionTxt, 14, false);
            lPid = ins.Read(lPid, 15, false);
        }

        /// <summary>
        /// Strings go out with false as the third argument. InteractionType, VideoDuration and lPid
        /// use the numeric overloads, at tags 8, 11 and 15.
        /// </summary>
        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(Id, 0, false);
            ous.Write(ImageUrl, 1, false);
            ous.Write(IconUrl, 2, false);
            ous.Write(Title, 3, false);
            ous.Write(Description, 4, false);
            ous.Write(ElementDescription, 5, false);
            ous.Write(LandingUrl, 6, false);
            ous.Write(Se, 7, false);
            ous.Write(InteractionType, 8);
            ous.Write(VideoUrl, 9, false);
            ous.Write(Brand, 10, false);
            ous.Write(VideoDuration, 11);
            ous.Write(TransferVideoUrl, 12, false);
            ous.Write(FirstFrameUrl, 13, false);
            ous.Write(ActionTxt, 14, false);
            ous.Write(lPid, 15);
        }
    }

    /// <summary>
    /// All five switches start true, so a fresh instance enables every slot. Tags follow
    /// declaration order: Banner 0, Xfq 1, Title 2, Search 3, Navi 4.
    /// </summary>
    public class AdvertiseSwitch : JceStruct
    {
        public bool BannerSwitch { get; set; } = true;

        public bool XfqSwitch { get; set; } = true;

        public bool TitleSwitch { get; set; } = true;

        public bool SearchSwitch { get; set; } = true;

        public bool NaviSwitch { get; set; } = true;


        public override void ReadFrom(JceInputStream ins)
        {
            BannerSwitch = ins.Read(BannerSwitch, 0, false);
            XfqSwitch = ins.Read(XfqSwitch, 1, false);
            TitleSwitch = ins.Read(TitleSwitch, 2, false);
            SearchSwitch = ins.Read(SearchSwitch, 3, false);
            NaviSwitch = ins.Read(NaviSwitch, 4, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(BannerSwitch, 0);
            ous.Write(XfqSwitch, 1);
            ous.Write(TitleSwitch, 2);
            ous.Write(SearchSwitch, 3);
            ous.Write(NaviSwitch, 4);
        }
    }

    public class AdvertiseJce : JceStruct
    {
        public Dictionary<int, AdvertiseInfo>
            MapAllAdvertiseInfo = new Dictionary<int, AdvertiseInfo>(); // 所有的广告位数据

        /// <summary>
        /// Has no initializer, so it is null until assigned or read, unlike the map above.
        /// </summary>
        public AdvertiseSwitch Switch;

        /// <summary>
        /// Starts at -1, the value a fresh instance writes at tag 2.
        /// </summary>
        public int AdReqType = -1;

        public override void ReadFrom(JceInputStream ins)
        {
            // Map and nested struct reads return object, so both results are cast back to their
            // declared types.
            MapAllAdvertiseInfo = (Dictionary<int, AdvertiseInfo>) ins.Read(MapAllAdvertiseInfo, 0, false);
            Switch = (AdvertiseSwitch) ins.Read(Switch, 1, false);
            AdReqType = ins.Read(AdReqType, 2, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(MapAllAdvertiseInfo, 0);
            ous.Write(Switch, 1);
            ous.Write(AdReqType, 2);
        }
    }

    /// <summary>
    /// A single top-show flag at tag 0, false by default.
    /// </summary>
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

    /// <summary>
    /// Defaults are CurrentProgress 300, Voice 1, Frame 1 and PlayProgress 0. Tags do not follow
    /// declaration order: PlayProgress is tag 2 and Frame is tag 3, even though Frame is declared
    /// first.
    /// </summary>
    public class PlayInfo : JceStruct
    {
        public int CurrentProgress { get; set; } = 300;

        public int Voice { get; set; } = 1;

        public int Frame { get; set; } = 1;

        public int PlayProgress { get; set; }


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

    /// <summary>
    /// Eleven fields at tags 0 to 10, in an order different from the declarations: TrackType 0,
    /// ShowType 1, LandingUrl 2, Se 3, Id 4, AdPlayInfo 5, CloseNeedEnv 6, AnchorUid 7, GameId 8,
    /// RoomId 9, PlayAmsJson 10.
    /// </summary>
    public class AdvertiseTrackNotice : JceStruct
    {
        public int TrackType { get; set; }

        public string LandingUrl { get; set; } = "";

        public string Se { get; set; } = "";

        public string Id { get; set; } = "";

        public int ShowType { get; set; }

        public string AnchorUid { get; set; } = "";

        /// <summary>
        /// Has no initializer, so it is null until assigned or read; it travels as a nested
        /// PlayInfo struct at tag 5.
        /// </summary>
        public PlayInfo AdPlayInfo { get; set; }

        public bool CloseNeedEnv { get; set; }

        public string GameId { get; set; } = "";

        public string RoomId { get; set; } = "";

        public string PlayAmsJson { get; set; } = "";


        public override void ReadFrom(JceInputStream ins)
        {
            TrackType = ins.Read(TrackType, 0, false);
            ShowType = ins.Read(ShowType, 1, false);
            LandingUrl = ins.Read(LandingUrl, 2, false);
            Se = ins.Read(Se, 3, false);
            Id = ins.Read(Id, 4, false);
            // The nested struct comes back as object and is cast to PlayInfo.
            AdPlayInfo = (PlayInfo) ins.Read(AdPlayInfo, 5, false);
            CloseNeedEnv = ins.Read(CloseNeedEnv, 6, false);
            AnchorUid = ins.Read(AnchorUid, 7, false);
            GameId = ins.Read(GameId, 8, false);
            RoomId = ins.Read(RoomId, 9, false);
            PlayAmsJson = ins.Read(PlayAmsJson, 10, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(TrackType, 0);
            ous.Write(ShowType, 1);
            ous.Write(LandingUrl, 2, false);
            ous.Write(Se, 3, false);
            ous.Write(Id, 4, false);
            ous.Write(AdPlayInfo, 5);
            ous.Write(CloseNeedEnv, 6);
            ous.Write(AnchorUid, 7, false);
            ous.Write(GameId, 8, false);
            ous.Write(RoomId, 9, false);
            ous.Write(PlayAmsJson, 10, false);
        }
    }

    /// <summary>
    /// IsShow starts true, so a fresh instance writes true at tag 0.
    /// </summary>
    public class GlobalAdSwitch : JceStruct
    {
        public bool IsShow = true;

        public override void ReadFrom(JceInputStream ins)
        {
            IsShow = ins.Read(IsShow, 0, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(IsShow, 0);
        }
    }
}
