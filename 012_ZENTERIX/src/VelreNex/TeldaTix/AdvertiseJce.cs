/*
 * Advertising messages in Jce form, plus enums for their integer codes. Each struct writes its
 * fields under fixed numeric tags in WriteTo and reads them under the same tags in ReadFrom. The
 * false argument marks every field as optional, and the value passed in is the default when its
 * tag is absent. AdvertiseTrackNotice nests a PlayInfo at tag 5. AdvertiseJce carries a map of
 * AdvertiseInfo keyed by int, plus an AdvertiseConfig. The enums supply the int codes kept in the
 * TrackType, AdReqType and ShowType fields.
 */
using System.Collections.Generic;
using Wup.Jce;
using VelreNex.TeldaTix;

namespace VelreNex.TeldaTix
{
    //广告数据上报协议
    public class AdvertiseTrackNotice : JceStruct
    {
        /// <summary>
        /// Holds an ETrackType code as a plain int; the default is None, which is 0.
        /// </summary>
        public int TrackType = (int)ETrackType.None;

        public string LandingUrl = "";

        public string Se = "";

        /// <summary>
        /// Holds a TeldaTix.ShowType value as int; that enum is separate from
        /// VelreNex.WelriVo.ShowType, whose numbers differ.
        /// </summary>
        public int ShowType;

        public string Id = "";

        public PlayInfo AdPlayInfo { get; set; }

        public bool CloseNeedEnv = false;


        /// <summary>
        /// The tags here must match WriteTo's tags 0 to 6. The order of field declarations doesn't
        /// matter, which is why ShowType, declared later, is read at tag 1.
        /// </summary>
        public override void ReadFrom(JceInputStream ins)
        {
            TrackType = (int)ins.Read(TrackType, 0, false);
            ShowType = (int)ins.Read(ShowType, 1, false);
            LandingUrl = (string)ins.Read(LandingUrl, 2, false);
            Se = (string)ins.Read(Se, 3, false);
            Id = (string)ins.Read(Id, 4, false);
            // When AdPlayInfo is null, a new PlayInfo is passed instead, so the tag-5 read always
            // gets a non-null PlayInfo to work with.
            AdPlayInfo = (PlayInfo)ins.Read(AdPlayInfo ?? new PlayInfo(), 5, false);
            CloseNeedEnv = ins.Read(CloseNeedEnv, 6, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(TrackType, 0);
            ous.Write(ShowType, 1);
            ous.Write(LandingUrl, 2);
            ous.Write(Se, 3);
            ous.Write(Id, 4);
            ous.Write(AdPlayInfo, 5);
            ous.Write(CloseNeedEnv, 6);
        }

    };

    /// <summary>
    /// Four int settings carried at tags 0 to 3. Their initial values are 300, 1, 0 and 1, and they
    /// stay in place after a ReadFrom whose stream lacks those tags.
    /// </summary>
    public class PlayInfo : JceStruct
    {
        public int CurrentProgress { get; set; } = 300;

        public int Voice { get; set; } = 1;

        public int PlayProgress { get; set; }

        public int Frame { get; set; } = 1;

        public override void ReadFrom(JceInputStream _is)
        {
            CurrentProgress = (int)_is.Read(CurrentProgress, 0, false);
            Voice = (int)_is.Read(Voice, 1, false);
            PlayProgress = (int)_is.Read(PlayProgress, 2, false);
            Frame = (int)_is.Read(Frame, 3, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(CurrentProgress, 0);
            _os.Write(Voice, 1);
            _os.Write(PlayProgress, 2);
            _os.Write(Frame, 3);
        }

    }

    //广告主动通知协议
    public class AdvertiseStateNotice : JceStruct
    {

        public bool IsTopShow = false;

        /// <summary>
        /// One optional flag at tag 0; it stays false when the tag is absent.
        /// </summary>
        public override void ReadFrom(JceInputStream ins)
        {
            IsTopShow = (bool)ins.Read(IsTopShow, 0, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(IsTopShow, 0);
        }
    }

    /// <summary>
    /// Eleven fields at tags 0 to 10. The strings start empty and InteractionType and VideoDuration
    /// start at 0, so an absent tag leaves those values.
    /// </summary>
    public class AdvertiseItem : JceStruct
    {
        public string Id = "";

        public string ImageUrl = "";

        public string IconUrl = "";

        public string Title = "";

        public string Description = "";

        public string LandingUrl = "";

        public string Se = "";

        public int InteractionType = 0;

        public string VideoUrl = "";

        public string Brand = "";

        public int VideoDuration = 0;


        /// <summary>
        /// Reads in the same tag order that WriteTo writes; adding a field means using tag 11 in
        /// both methods.
        /// </summary>
        public override void ReadFrom(JceInputStream ins)
        {
            Id = (string)ins.Read(Id, 0, false);
            ImageUrl = (string)ins.Read(ImageUrl, 1, false);
            IconUrl = (string)ins.Read(IconUrl, 2, false);
            Title = (string)ins.Read(Title, 3, false);
            Description = (string)ins.Read(Description, 4, false);
            LandingUrl = (string)ins.Read(LandingUrl, 5, false);
            Se = (string)ins.Read(Se, 6, false);
            InteractionType = (int)ins.Read(InteractionType, 7, false);
            VideoUrl = (string)ins.Read(VideoUrl, 8, false);
            Brand = (string)ins.Read(Brand, 9, false);
            VideoDuration = (int)ins.Read(VideoDuration, 10, false);

        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(Id, 0);
            ous.Write(ImageUrl, 1);
            ous.Write(IconUrl, 2);
            ous.Write(Title, 3);
            ous.Write(Description, 4);
            ous.Write(LandingUrl, 5);
            ous.Write(Se, 6);
            ous.Write(InteractionType, 7);
            ous.Write(VideoUrl, 8);
            ous.Write(Brand, 9);
            ous.Write(VideoDuration, 10);
        }
    }

    public class AdvertiseJce : JceStruct
    {
        /// <summary>
        /// Starts as an empty dictionary, so ReadFrom passes a real instance for tag 0.
        /// </summary>
        public Dictionary<int, AdvertiseInfo> MapAllAdvertiseInfo = new Dictionary<int, AdvertiseInfo>();

        public AdvertiseConfig AdvertiseConfig;

        /// <summary>
        /// The enum is written as TeldaTix.AdReqType because inside this class the bare name
        /// AdReqType means this int field. The default is None, which is -1.
        /// </summary>
        public int AdReqType = (int)TeldaTix.AdReqType.None;

        public override void ReadFrom(JceInputStream ins)
        {
            MapAllAdvertiseInfo = (Dictionary<int, AdvertiseInfo>)ins.Read(MapAllAdvertiseInfo, 0, false);
            AdvertiseConfig = (AdvertiseConfig)ins.Read(AdvertiseConfig, 1, false);
            AdReqType = (int)ins.Read(AdReqType, 2, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(MapAllAdvertiseInfo, 0);
            ous.Write(AdvertiseConfig, 1);
            ous.Write(AdReqType, 2);
        }
    };

    /// <summary>
    /// Codes stored as int in AdvertiseJce.AdReqType. None is -1, so 0 already means Room.
    /// </summary>
    public enum AdReqType
    {
        None = -1,
        Room = 0,
        OutRoom = 1,
        Video = 2,
    }

    /// <summary>
    /// Codes stored in AdvertiseTrackNotice.TrackType; None is 0, the same as that field's default.
    /// </summary>
    public enum ETrackType
    {
        None = 0,
        Impression = 1,
        Click = 2,
        Close = 3,
        LandingImpression = 4,
        Play = 5,
    }

    /// <summary>
    /// Codes stored in AdvertiseTrackNotice.ShowType. None here is -1, so an unset int field, which
    /// is 0, corresponds to Xfq.
    /// </summary>
    public enum ShowType
    {
        None = -1,
        Xfq = 0,
        Banner = 1,
        Title = 2,
        Search = 3,
        Navi = 4,
        Video = 5,
    }

}
