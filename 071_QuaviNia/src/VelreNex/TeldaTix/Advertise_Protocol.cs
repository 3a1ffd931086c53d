/*
 * Declares Jce messages for advertising: per-slot switches, a two-level map of ad items, the ad
 * item itself, sound settings, show/click tracking notices with optional report sub-structs, and
 * landing, request, state and single-flag messages. Each type's ReadFrom and WriteTo use the same
 * tag per field. Every read is optional and passes the field's current value as the default, so
 * the initializers are the values a partial stream leaves in place. Enum fields travel as int:
 * they are cast to int for the read default and for writing, and the value read is cast back.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using Wup.Jce;

namespace VelreNex.TeldaTix
{
    /// <summary>
    /// All four switches default to true, so a fresh instance read from a stream that lacks one of
    /// tags 0 to 3 keeps that switch on.
    /// </summary>
    public class AdvertiseSwitch : JceStruct
    {
        public bool BannerSwitch { get; set; } = true;
        public bool XfqSwitch { get; set; } = true;
        public bool SearchSwitch { get; set; } = true;
        public bool PreRollSwitch { get; set; } = true;

        public override void ReadFrom(JceInputStream ins)
        {
            BannerSwitch = ins.Read(BannerSwitch, 0, false);
            XfqSwitch = ins.Read(XfqSwitch, 1, false);
            SearchSwitch = ins.Read(SearchSwitch, 2, false);
            PreRollSwitch = ins.Read(PreRollSwitch, 3, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream ous)
        {
            ous.Write(BannerSwitch, 0);
            ous.Write(XfqSwitch, 1);
            ous.Write(SearchSwitch, 2);
            ous.Write(PreRollSwitch, 3);
        }
    }

    /// <summary>
    /// Forms a two-level lookup: an int key leads to an AdvertiseInfo, whose own map leads by
    /// string key to an AdvertiseItem. The empty dictionary initializer is also the template
    /// ReadFrom passes for tag 0.
    /// </summary>
    public class AdvertiseInfoVec : JceStruct
    {
        public Dictionary<int, AdvertiseInfo> MapAllAdvertiseInfo { get; set; } = new Dictionary<int, AdvertiseInfo>();

        public string sTraceId { get; set; } = "";//上报打点

        public override void ReadFrom(JceInputStream ins)
        {
            MapAllAdvertiseInfo = (Dictionary<int, AdvertiseInfo>)ins.Read(MapAllAdvertiseInfo, 0, false);
            sTraceId = ins.Read(sTraceId, 1, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(MapAllAdvertiseInfo, 0);
            ous.Write(sTraceId, 1, false);
        }
    }

    public class AdvertiseInfo : JceStruct
    {

        /// <summary>
        /// The -1 default remains when tag 0 is absent, while Seq falls back to 0.
        /// </summary>
        public int Id { get; set; } = -1;

        public int Seq { get; set; }

        public Dictionary<string, AdvertiseItem> MapAdvertiseInfo { get; set; } = new Dictionary<string, AdvertiseItem>();

        public override void ReadFrom(JceInputStream ins)
        {
            Id = ins.Read(Id, 0, false);
            Seq = ins.Read(Seq, 1, false);
            MapAdvertiseInfo = (Dictionary<string, AdvertiseItem>)ins.Read(MapAdvertiseInfo, 2, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(Id, 0);
            ous.Write(Seq, 1);
            ous.Write(MapAdvertiseInfo, 2);
        }
    }

    /// <summary>
    /// Uses public fields rather than properties. ReadFrom and WriteTo cover all 33 fields at tags
    /// 0 to 32.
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
        public int InteractionType = 0;
        public string VideoUrl = "";
        public string Brand = "";
        public int VideoDuration = 0;
        public string TransferVideoUrl = "";
        public string FirstFrameUrl = "";
        public string ActionTxt = "";
        /// <summary>
        /// Has no initializer, so it holds the enum's zero value until read. Its tag is 24 even
        /// though it is declared between ActionTxt and lPid.
        /// </summary>
        public EAdLandingType LandingType;
        public long lPid = 0;
        public int closeButtonAppear = 0;
        public bool notice = false;
        public int noticeDuration = 0;//(-1不限制。单位s)
        public string noticeText = "";
        public string traceid = "";
        public int templateid = 0;
        public string gameid = "";

        public int showSec = 0;

        /// <summary>
        /// SoundInfo and extraInfo start null and stay null unless tags 25 and 30 are present.
        /// </summary>
        public AdvertiseSoundInfo SoundInfo = null;

        public long elementid = 0;

        public string QRCodeUrl = "";
        public string QRCodeTips = "";
        public MediaAdvLocalType QRCodeMode = MediaAdvLocalType.Normal;
        public Dictionary<string, byte[]> extraInfo = null;
        public string Tags = "";
        public string ServerContext = "";



        /// <summary>
        /// Each field's tag is fixed regardless of declaration order; for example, showSec is tag
        /// 23 and LandingType tag 24. A stream carrying only tags 0 and 1 sets Id and ImageUrl and
        /// leaves every other field at its initializer, so QRCodeMode stays Normal and lPid stays
        /// 0.
        /// </summary>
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
            closeButtonAppear = ins.Read(closeButtonAppear, 16, false);
            notice = ins.Read(notice, 17, false);
            noticeDuration = ins.Read(noticeDuration, 18, false);
            noticeText = ins.Read(noticeText, 19, false);
            traceid = ins.Read(traceid, 20, false);
            templateid = ins.Read(templateid, 21, false);
            gameid = ins.Read(gameid, 22, false);
            showSec = ins.Read(showSec, 23, false);
            // The current LandingType is widened to int to serve as the default, and the int
            // returned is cast back. An int with no named enum member still casts without error
            // and is kept as that raw value.
            LandingType = (EAdLandingType)ins.Read((int)LandingType, 24, false);
            SoundInfo = (AdvertiseSoundInfo)ins.Read(SoundInfo, 25, false);
            elementid = ins.Read(elementid, 26, false);
            QRCodeUrl = ins.Read(QRCodeUrl, 27, false);
            QRCodeTips = ins.Read(QRCodeTips, 28, false);
            QRCodeMode = (MediaAdvLocalType)ins.Read((int)QRCodeMode, 29, false);
            extraInfo = (Dictionary<string, byte[]>)ins.Read(extraInfo, 30, false);
            Tags = ins.Read(Tags, 31, false);
            ServerContext = ins.Read(ServerContext, 32, false);
        }

        /// <summary>
        /// Writes tags 0 to 32 in ascending order, matching ReadFrom tag for tag. A new field would
        /// take tag 33 in both methods.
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
            ous.Write(closeButtonAppear, 16);
            ous.Write(notice, 17);
            ous.Write(noticeDuration, 18);
            ous.Write(noticeText, 19, false);
            ous.Write(traceid, 20, false);
            ous.Write(templateid, 21);
            ous.Write(gameid, 22, false);
            ous.Write(showSec, 23);
            ous.Write((int)LandingType, 24);
            ous.Write(SoundInfo, 25);
            ous.Write(elementid, 26);
            ous.Write(QRCodeUrl, 27, false);
            ous.Write(QRCodeTips, 28, false);
            ous.Write((int)QRCodeMode, 29);
            ous.Write(extraInfo, 30);
            ous.Write(Tags, 31, false);
            ous.Write(ServerContext, 32, false);
        }
    }

    /// <summary>
    /// Holds a string-keyed map of per-key sound settings at tag 0. The map starts empty and also
    /// serves as the read template.
    /// </summary>
    public class AdvertiseSoundBrocast : JceStruct
    {
        public Dictionary<string, AdvertiseSoundBrocastInfo> cfg = new Dictionary<string, AdvertiseSoundBrocastInfo>();

        public override void ReadFrom(JceInputStream ins)
        {
            cfg = (Dictionary<string, AdvertiseSoundBrocastInfo>)ins.Read(cfg, 0, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(cfg, 0);
        }
    }

    public class AdvertiseSoundBrocastInfo : JceStruct
    {
        public double dPlayerSound { get; set; } = 0;
        public bool bToolWndVisibility { get; set; } = false;
        public double dSound { get; set; } = 0;



        /// <summary>
        /// The two double fields are cast to double after reading. A missing tag 0 or 2 leaves 0.
        /// </summary>
        public override void ReadFrom(JceInputStream ins)
        {
            dPlayerSound = (double)ins.Read(dPlayerSound, 0, false);
            bToolWndVisibility = ins.Read(bToolWndVisibility, 1, false);
            dSound = (double)ins.Read(dSound, 2, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(dPlayerSound, 0);
            ous.Write(bToolWndVisibility, 1);
            ous.Write(dSound, 2);
        }
    }

    /// <summary>
    /// JsonPropertyName gives System.Text.Json names to six of the seven properties. SoundOutput
    /// has no attribute, so JSON uses its C# name. The Jce tags 0 to 6 do not depend on these JSON
    /// names.
    /// </summary>
    public class AdvertiseSoundInfo : JceStruct
    {
        [JsonPropertyName("soundSwitch")]
        public bool SoundSwitch { get; set; } = false;
        [JsonPropertyName("sound")]
        public double Sound { get; set; } = 0.1;
        [JsonPropertyName("soundFadeInSwitch")]
        public bool SoundFadeInSwitch { get; set; } = true;
        [JsonPropertyName("fadeInTime")]
        public int FadeInTime { get; set; } = 2;
        [JsonPropertyName("strategy2")]
        public bool Strategy2 { get; set; } = false;
        [JsonPropertyName("s1Sound")]
        public double Strategy1Sound { get; set; } = 0.5;
        public double SoundOutput { get; set; } = 0.1;

        public override void ReadFrom(JceInputStream ins)
        {
            SoundSwitch = ins.Read(SoundSwitch, 0, false);
            Sound = (double)ins.Read(Sound, 1, false);
            SoundFadeInSwitch = ins.Read(SoundFadeInSwitch, 2, false);
            FadeInTime = ins.Read(FadeInTime, 3, false);
            Strategy2 = ins.Read(Strategy2, 4, false);
            Strategy1Sound = (double)ins.Read(Strategy1Sound, 5, false);
            SoundOutput = (double)ins.Read(SoundOutput, 6, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(SoundSwitch, 0);
            ous.Write(Sound, 1);
            ous.Write(SoundFadeInSwitch, 2);
            ous.Write(FadeInTime, 3);
            ous.Write(Strategy2, 4);
            ous.Write(Strategy1Sound, 5);
            ous.Write(SoundOutput, 6);
        }
    }

    /// <summary>
    /// Serializes 17 properties at tags 0 to 16. The three sub-structs (AdPlayInfo, AdHsReportInfo,
    /// NewAdHsReportInfo) default to null, while IsThirdReport and IsZenterixReport default to
    /// true, so a stream without tags 8 and 16 leaves both flags set.
    /// </summary>
    public class AdvertiseTrackNotice : JceStruct
    {
        public int TrackType { get; set; } = 0;//0==Show   1==Click
        //ShowType 0:placement me 附件广告 1:招牌logo 2:我的常驻 3:定屏
        public int ShowType { get; set; } = -1;  //只在点击打点中有效 原来 bussinessFrom
        public string LandingUrl { get; set; } = "";
        public string Se { get; set; } = "";
        public string Id { get; set; } = "";
        public PlayInfo AdPlayInfo { get; set; } = null;
        public bool CloseNeedEnv { get; set; } = false;
        public string PlayAmsJson { get; set; } = "";
        public bool IsThirdReport { get; set; } = true; //sns上报是否为第三方
        public HsReportInfo AdHsReportInfo { get; set; } = null;
        public string AnchorUid { get; set; } = "";             //vip点播广告需要的参数
        public string TraceId { get; set; } = "";
        public EAdLandingType LandingType { get; set; }     //返回给sdk landing跳转类型
        public NewHsReportInfo NewAdHsReportInfo { get; set; } = null; //AI贴纸文字广告不合适用旧的HsReportInfo
        public int TemplateId { get; set; } = 0;                 //用于统计上报
        public long ElementId { get; set; } = 0;                 //用于统计上报
        public bool IsZenterixReport { get; set; } = true;
        public override void ReadFrom(JceInputStream ins)
        {
            TrackType = ins.Read(TrackType, 0, false);
            ShowType = ins.Read(ShowType, 1, false);
            LandingUrl = ins.Read(LandingUrl, 2, false);
            Se = ins.Read(Se, 3, false);
            Id = ins.Read(Id, 4, false);
            AdPlayInfo = (PlayInfo)ins.Read(AdPlayInfo, 5, false);
            CloseNeedEnv = ins.Read(CloseNeedEnv, 6, false);
            PlayAmsJson = ins.Read(PlayAmsJson, 7, false);
            IsThirdReport = ins.Read(IsThirdReport, 8, false);
            AdHsReportInfo = (HsReportInfo)ins.Read(AdHsReportInfo, 9, false);
            AnchorUid = ins.Read(AnchorUid, 10, false);
            TraceId = ins.Read(TraceId, 11, false);
            // LandingType uses the same int round-trip as in AdvertiseItem. Here it sits at tag
            // 12.
            LandingType = (EAdLandingType)ins.Read((int)LandingType, 12, false);
            NewAdHsReportInfo = (NewHsReportInfo)ins.Read(NewAdHsReportInfo, 13, false);
            TemplateId = ins.Read(TemplateId, 14, false);
            ElementId = ins.Read(ElementId, 15, false);
            IsZenterixReport = ins.Read(IsZenterixReport, 16, false);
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
            ous.Write(PlayAmsJson, 7, false);
            ous.Write(IsThirdReport, 8);
            ous.Write(AdHsReportInfo, 9);
            ous.Write(AnchorUid, 10, false);
            ous.Write(TraceId, 11, false);
            ous.Write((int)LandingType, 12);
            ous.Write(NewAdHsReportInfo, 13);
            ous.Write(TemplateId, 14);
            ous.Write(ElementId, 15);
            ous.Write(IsZenterixReport, 16);
        }
    }

    /// <summary>
    /// The defaults CurrentProgress 300, Voice 1, PlayProgress 0 and Frame 1 remain for any of tags
    /// 0 to 3 a stream lacks.
    /// </summary>
    public class PlayInfo : JceStruct
    {
        public int CurrentProgress { get; set; } = 300;
        public int Voice { get; set; } = 1;
        public int PlayProgress { get; set; } = 0;
        public int Frame { get; set; } = 1;

        public override void ReadFrom(JceInputStream _is)
        {
            this.CurrentProgress = _is.Read(CurrentProgress, 0, false);
            this.Voice = _is.Read(Voice, 1, false);
            this.PlayProgress = _is.Read(PlayProgress, 2, false);
            this.Frame = _is.Read(Frame, 3, false);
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
    /// GameId is a string here at tag 3, while TemplateId is an int at tag 2.
    /// </summary>
    public class HsReportInfo : JceStruct
    {
        public string RoomGameId { get; set; } = "";
        public string RoomId { get; set; } = "";
        public int TemplateId { get; set; } = 0;//广告模板ID
        public string GameId { get; set; } = "";

        public override void ReadFrom(JceInputStream ins)
        {
            RoomGameId = ins.Read(RoomGameId, 0, false);
            RoomId = ins.Read(RoomId, 1, false);
            TemplateId = ins.Read(TemplateId, 2, false);
            GameId = ins.Read(GameId, 3, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(RoomGameId, 0, false);
            ous.Write(RoomId, 1, false);
            ous.Write(TemplateId, 2);
            ous.Write(GameId, 3, false);
        }
    }

    /// <summary>
    /// Its tags start at 1, not 0. ReadFrom and WriteTo agree on tags 1 to 3, and tag 0 is neither
    /// read nor written.
    /// </summary>
    public class NewHsReportInfo : JceStruct
    {
        public string AdStyle { get; set; } = "";
        public string AdClickArea { get; set; } = "";
        public string CloseType { get; set; } = "";

        public override void ReadFrom(JceInputStream ins)
        {
            AdStyle = ins.Read(AdStyle, 1, false);
            AdClickArea = ins.Read(AdClickArea, 2, false);
            CloseType = ins.Read(CloseType, 3, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(AdStyle, 1, false);
            ous.Write(AdClickArea, 2, false);
            ous.Write(CloseType, 3, false);
        }
    }

    /// <summary>
    /// iTopShowHeight defaults to 64, and that value remains when tag 1 is absent.
    /// </summary>
    public class AdvertiseStateNotice : JceStruct
    {
        public bool IsTopShow = false; //顶部广告展示中
        public int iTopShowHeight = 64; 

        public override void ReadFrom(JceInputStream ins)
        {
            IsTopShow = ins.Read(IsTopShow, 0, false);
            iTopShowHeight = ins.Read(iTopShowHeight, 1, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(IsTopShow, 0);
            ous.Write(iTopShowHeight, 1);
        }
    }

    /// <summary>
    /// Pairs a location enum (tag 0, sent as int) with a byte array at tag 1 and a trace id at tag
    /// 2. Bytes has no initializer, so it is null until read or set.
    /// </summary>
    public class AdvertiseReqInfo : JceStruct
    {
        public EReqAdvLocation ReqAdvLocation { get; set; }
        public byte[] Bytes { get; set; }

        public string sTraceId { get; set; } = "";//上报打点

        public override void ReadFrom(JceInputStream _is)
        {
            this.ReqAdvLocation = (EReqAdvLocation)_is.Read((int)ReqAdvLocation, 0, false);
            this.Bytes = _is.Read(Bytes, 1, false);
            this.sTraceId = _is.Read(sTraceId, 2, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((int)ReqAdvLocation, 0);
            _os.Write(Bytes, 1);
            _os.Write(sTraceId, 2, false);
        }
    }

    /// <summary>
    /// ShowType defaults to -1, and LandingType to the enum's zero value. Both remain when tags 3
    /// and 1 are absent.
    /// </summary>
    public class AdvertiseLandingMsg : JceStruct
    {
        public string LandingUrl { get; set; } = "";
        public EAdLandingType LandingType { get; set; } //落地页处理类型1-外链游戏 2-内链游戏 3-外链H5 4-内链网页 11-预约 
        public string AdvertiseId { get; set; } = "";
        public int ShowType { get; set; } = -1;

        public override void ReadFrom(JceInputStream ins)
        {
            LandingUrl = ins.Read(LandingUrl, 0, false);
            LandingType = (EAdLandingType)ins.Read((int)LandingType, 1, false);
            AdvertiseId = ins.Read(AdvertiseId, 2, false);
            ShowType = ins.Read(ShowType, 3, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(LandingUrl, 0, false);
            ous.Write((int)LandingType, 1);
            ous.Write(AdvertiseId, 2, false);
            ous.Write(ShowType, 3);
        }
    }

    /// <summary>
    /// Bytes and Switch start null. AdReqType starts at None, and that value is read or written as
    /// an int at tag 2. PreRollAdvMsg below and the two envelope messages embed this struct at
    /// their tag 0.
    /// </summary>
    public class AdvertiseJce : JceStruct
    {
        public byte[] Bytes { get; set; }
        public AdvertiseSwitch Switch { get; set; }
        public EAdReqType AdReqType { get; set; } = EAdReqType.None;
        public override void ReadFrom(JceInputStream ins)
        {
            Bytes = ins.Read(Bytes, 0, false);
            Switch = (AdvertiseSwitch)ins.Read(Switch, 1, false);
            AdReqType = (EAdReqType)ins.Read((int)AdReqType, 2, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(Bytes, 0);
            ous.Write(Switch, 1);
            ous.Write((int)AdReqType, 2);
        }
    }

    /// <summary>
    /// GameId is an int at tag 0 in this struct, and SceneType travels as an int at tag 1.
    /// </summary>
    public class FaceAdvertiseReqInfo : JceStruct
    {
        public int GameId { get; set; }//游戏ID
        public EFaceAdSceneType SceneType { get; set; }//场景类型
        public string GameName { get; set; } = "";
        public override void ReadFrom(JceInputStream ins)
        {
            GameId = ins.Read(GameId, 0, false);
            SceneType = (EFaceAdSceneType)ins.Read((int)SceneType, 1, false);
            GameName = ins.Read(GameName, 2, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(GameId, 0);
            ous.Write((int)SceneType, 1);
            ous.Write(GameName, 2, false);
        }
    }

    /// <summary>
    /// A single flag at tag 0 that defaults to true.
    /// </summary>
    public class GlobalAdSwitch : JceStruct
    {
        public bool IsShow = true; //是否展示广告

        public override void ReadFrom(JceInputStream ins)
        {
            IsShow = ins.Read(IsShow, 0, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(IsShow, 0);
        }
    }

    /// <summary>
    /// Internal, with one flag at tag 0 that defaults to false.
    /// </summary>
    internal class OpenLiveRoomSoundMsg : JceStruct
    {
        public bool bOpenSound { get; set; } = false;

        public override void ReadFrom(JceInputStream _is)
        {
            bOpenSound = _is.Read(bOpenSound, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(bOpenSound, 0);
        }
    }

    /// <summary>
    /// Tag 0 matches the layout of the envelope messages, with lPid at tag 1 and sTraceId at tag 2
    /// added. Because these reads are optional, bytes that carry only tag 0 decode here with lPid 0
    /// and an empty trace id.
    /// </summary>
    public class PreRollAdvMsg : JceStruct
    {
        public AdvertiseJce adv { get; set; }
        public long lPid { get; set; } = 0;     //视频言和VIP通用组合
        public string sTraceId { get; set; } = "";

        public override void ReadFrom(JceInputStream ins)
        {
            adv = (AdvertiseJce)ins.Read(adv, 0, false);
            lPid = ins.Read(lPid, 1, false);
            sTraceId = ins.Read(sTraceId, 2, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(adv, 0);
            ous.Write(lPid, 1);
            ous.Write(sTraceId, 2, false);
        }
    }

    /// <summary>
    /// A single flag at tag 0 that defaults to false, so an empty stream leaves Result false.
    /// </summary>
    public class SmallWindmillFail : JceStruct
    {
        public bool Result { get; set; } = false;

        public override void ReadFrom(JceInputStream ins)
        {
            Result = ins.Read(Result, 0, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(Result, 0);
        }
    }
}
