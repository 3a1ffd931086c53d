/*
 * Defines the advertising, award, sound and playback messages as Jce structures. Each class
 * overrides ReadFrom and WriteTo and pairs every field with a fixed numeric tag, so the output of
 * one side's WriteTo can be rebuilt by the other side's ReadFrom. The containers nest:
 * AdvertiseInfoVec maps int keys to AdvertiseInfo, which maps string keys to AdvertiseItem, which
 * embeds an AdvertiseSoundInfo. AdvertiseBannerMsg and AdvertisePreRollMsg each wrap one
 * AdvertiseJce, which carries raw bytes, an AdvertiseSwitch and a request type. Every ReadFrom
 * here passes false as the third argument, so the tag is optional and an absent tag leaves the
 * value passed in, normally the property initializer's, which makes those initializers the
 * effective defaults. Enum fields travel as int and are cast back on read.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using Wup.Jce;

namespace VelreNex.TeldaTix
{
    /// <summary>
    /// One gift entry in an award, with an image URL at tag 0 and a count at tag 1; both default to
    /// empty or zero when their tag is missing.
    /// </summary>
    public class AwardGiftInfo : JceStruct
    {
        public string AwardImgUrl { get; set; } = "";

        public int AwardNum { get; set; } = 0;

        /// <summary>
        /// The tags 0 and 1 here must match those in WriteTo below; if a tag changes on one side
        /// only, the other side sees the field as absent and keeps its default.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            AwardImgUrl = _is.Read(AwardImgUrl, 0, false);
            AwardNum = _is.Read(AwardNum, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(AwardImgUrl, 0, true);
            _os.Write(AwardNum, 1);
        }
    }

    /// <summary>
    /// Describes an award tied to a target round out of a total, with gifts keyed by int in
    /// AwardGiftMap; ReadFrom and WriteTo cover tags 0 through 5.
    /// </summary>
    public class AdAwardInfo : JceStruct
    {
        /// <summary>
        /// 激活返奖的目标轮次
        /// </summary>
        public int Round { get; set; } = 0;
        /// <summary>
        /// 返奖总轮次
        /// </summary>
        public int RoundMax { get; set; } = 0;
        /// <summary>
        /// 返奖描述
        /// </summary>
        public string AwardDesc { get; set; } = "";
        /// <summary>
        /// awardMap
        /// </summary>
        public Dictionary<int, AwardGiftInfo> AwardGiftMap { get; set; } = null!;
        public string sTraceId { get; set; } = "";
        public string AwardMark { get; set; } = "";
        /// <summary>
        /// Id starts at -1, so a decoded message without tag 5 reports -1 rather than 0.
        /// </summary>
        public int Id { get; set; } = -1;

        public override void ReadFrom(JceInputStream _is)
        {
            Round = _is.Read(Round, 0, false);
            RoundMax = _is.Read(RoundMax, 1, false);
            AwardDesc = _is.Read(AwardDesc, 2, false);
            // The map is read at tag 3 with the current AwardGiftMap passed in, and the result is
            // cast back to the concrete dictionary type; if tag 3 is absent the property keeps
            // whatever it held before the call.
            AwardGiftMap = (Dictionary<int, AwardGiftInfo>)_is.Read((Dictionary<int, AwardGiftInfo>)AwardGiftMap, 3, false);
            sTraceId =  _is.Read(sTraceId, 4, false);
            Id = _is.Read(Id, 5, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // Writes follow ascending tags 0 to 5, the same order ReadFrom consumes them.
            _os.Write(Round, 0);
            _os.Write(RoundMax, 1);
            _os.Write(AwardDesc, 2, true);
            _os.Write(AwardGiftMap, 3);
            _os.Write(sTraceId, 4, true);
            _os.Write(Id, 5);
        }
    }

    /// <summary>
    /// Envelope holding a single AdvertiseJce at tag 0; AdvertisePreRollMsg below has the identical
    /// layout, so the same bytes decode into either class.
    /// </summary>
    public class AdvertiseBannerMsg : JceStruct
    {
        /// <summary>
        /// adv has no initializer, so an instance that never read tag 0 holds null.
        /// </summary>
        public AdvertiseJce adv { get; set; }

        public override void ReadFrom(JceInputStream ins)
        {
            // The nested struct is decoded with adv passed as the template and cast back to
            // AdvertiseJce.
            adv = (AdvertiseJce)ins.Read(adv, 0, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(adv, 0);
        }
    }

    /// <summary>
    /// Same single-field layout as AdvertiseBannerMsg, with an AdvertiseJce at tag 0.
    /// </summary>
    public class AdvertisePreRollMsg : JceStruct
    {
        public AdvertiseJce adv { get; set; }

        public override void ReadFrom(JceInputStream ins)
        {
            adv = (AdvertiseJce)ins.Read(adv, 0, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(adv, 0);
        }
    }

    /// <summary>
    /// Describes one downloadable resource with four strings at tags 0 to 3; all four default to
    /// empty strings, so a read that lacks a tag yields an empty string rather than null.
    /// </summary>
    public class AdvertiseDownloadRes : JceStruct
    {
        public string sResId { get; set; } = "";

        public string sUrl { get; set; } = "";

        public string sResPath { get; set; } = "";

        public string sFileType { get; set; } = "";

        public override void ReadFrom(JceInputStream ins)
        {
            sResId = ins.Read(sResId, 0, false);
            sUrl = ins.Read(sUrl, 1, false);
            sResPath = ins.Read(sResPath, 2, false);
            sFileType = ins.Read(sFileType, 3, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(sResId, 0, true);
            ous.Write(sUrl, 1, true);
            ous.Write(sResPath, 2, true);
            ous.Write(sFileType, 3, true);
        }
    }

    /// <summary>
    /// Groups AdvertiseItem entries by string key under an Id and a Seq; AdvertiseInfoVec in turn
    /// keys these groups by int.
    /// </summary>
    public class AdvertiseInfo : JceStruct
    {
        /// <summary>
        /// Id defaults to -1 and Seq to 0; these are the values kept when tag 0 or tag 1 is
        /// missing.
        /// </summary>
        public int Id { get; set; } = -1;

        public int Seq { get; set; } = 0;

        /// <summary>
        /// Starts as an empty dictionary rather than null, so after a decode that lacked tag 2 the
        /// map can still be enumerated without a null check.
        /// </summary>
        public Dictionary<string, AdvertiseItem> MapAdvertiseInfo { get; set; } = new Dictionary<string, AdvertiseItem> { };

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
    /// Carries the display, playback, notice, QR-code and sound attributes of one advertisement
    /// across 33 tags, 0 through 32, stored as public fields that ReadFrom and WriteTo address
    /// directly.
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

        /// <summary>
        /// 1表示视频为广告视频
        /// </summary>
        public int InteractionType = 0;

        public string VideoUrl = "";

        public string Brand = "";

        /// <summary>
        /// Landing页加载类型
        /// </summary>
        public EAdLandingType LandingType;

        /// <summary>
        /// 广告视频时长
        /// </summary>
        public int VideoDuration = 0;

        public string TransferVideoUrl = "";

        public string FirstFrameUrl = "";

        public string ActionTxt = "";

        public long lPid = 0L;

        /// <summary>
        /// Banner上展示关闭按钮的时间点
        /// </summary>
        public int closeButtonAppear = 0;

        /// <summary>
        /// Banner上面的文案是否需要跑马灯效果
        /// </summary>
        public bool notice = false;

        /// <summary>
        /// 跑马灯持续时间，单位：秒
        /// </summary>
        public int noticeDuration = 10;

        /// <summary>
        /// 广告文案
        /// </summary>
        public string noticeText = "";

        public string traceid = "";

        public int templateid = 0;

        public string gameid = "";

        /// <summary>
        /// showSec starts at 6 and noticeDuration at 10; each keeps that value when its tag, 23 or
        /// 18, is absent from the message.
        /// </summary>
        public int showSec = 6;

        /// <summary>
        /// SoundInfo has no initializer and stays null unless tag 25 is present.
        /// </summary>
        public AdvertiseSoundInfo SoundInfo;

        public long elementid = 0L;

        public string QRCodeUrl = "";

        public string QRCodeTips = "";

        /// <summary>
        /// QRCodeMode defaults to MediaAdvLocalType.Normal and travels as an int at tag 29.
        /// </summary>
        public MediaAdvLocalType QRCodeMode = MediaAdvLocalType.Normal;

        /// <summary>
        /// key:		请求参数key
        /// value:	请求参数value  
        /// </summary>
        public Dictionary<string, byte[]> extraInfo;

        /// <summary>
        /// tags
        /// </summary>
        public string Tags = "";

        /// <summary>
        /// 服务端下发的透传字段
        /// </summary>
        public string ServerContext = "";

        /// <summary>
        /// Reads tags in ascending order from 0 to 32. A field whose tag is absent keeps its
        /// current value, so decoding into a reused instance can carry over values from its earlier
        /// contents.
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
            // LandingType is declared next to Brand but sits at tag 24, after showSec, so
            // declaration order says nothing about wire order. The enum goes through int because
            // the stream reads and writes integers, and its current value is the fallback when tag
            // 24 is missing.
            LandingType = (EAdLandingType)ins.Read((int)LandingType, 24, false);
            SoundInfo = (AdvertiseSoundInfo)ins.Read(SoundInfo, 25, false);
            elementid = ins.Read(elementid, 26, false);
            QRCodeUrl = ins.Read(QRCodeUrl, 27, false);
            QRCodeTips = ins.Read(QRCodeTips, 28, false);
            QRCodeMode = (MediaAdvLocalType)ins.Read((int)QRCodeMode, 29, false);
            // extraInfo maps string keys to raw byte arrays at tag 30; with no initializer it
            // stays null when that tag is absent.
            extraInfo = (Dictionary<string, byte[]>)ins.Read(extraInfo, 30, false);
            Tags = ins.Read(Tags, 31, false);
            ServerContext = ins.Read(ServerContext, 32, false);
        }

        /// <summary>
        /// Writes the same 33 tags as ReadFrom; any new field needs one tag number used identically
        /// in both methods.
        /// </summary>
        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(Id, 0, true);
            ous.Write(ImageUrl, 1, true);
            ous.Write(IconUrl, 2, true);
            ous.Write(Title, 3, true);
            ous.Write(Description, 4, true);
            ous.Write(ElementDescription, 5, true);
            ous.Write(LandingUrl, 6, true);
            ous.Write(Se, 7, true);
            ous.Write(InteractionType, 8);
            ous.Write(VideoUrl, 9, true);
            ous.Write(Brand, 10, true);
            ous.Write(VideoDuration, 11);
            ous.Write(TransferVideoUrl, 12, true);
            ous.Write(FirstFrameUrl, 13, true);
            ous.Write(ActionTxt, 14, true);
            ous.Write(lPid, 15);
            ous.Write(closeButtonAppear, 16);
            ous.Write(notice, 17);
            ous.Write(noticeDuration, 18);
            ous.Write(noticeText, 19, true);
            ous.Write(traceid, 20, true);
            ous.Write(templateid, 21);
            ous.Write(gameid, 22, true);
            ous.Write(showSec, 23);
            ous.Write((int)LandingType, 24);
            ous.Write(SoundInfo, 25);
            ous.Write(elementid, 26);
            ous.Write(QRCodeUrl, 27, true);
            ous.Write(QRCodeTips, 28, true);
            ous.Write((int)QRCodeMode, 29);
            ous.Write(extraInfo, 30);
            ous.Write(Tags, 31, true);
            ous.Write(ServerContext, 32, true);
        }
    }

    /// <summary>Switch</summary>
    public class AdvertiseSwitch : JceStruct
    {
        /// <summary>
        /// banner开关
        /// </summary>
        public bool BannerSwitch { get; set; } = true;

        /// <summary>
        /// 心动funquku开关
        /// </summary>
        public bool XfqSwitch { get; set; } = true;

        /// <summary>
        /// 搜索开关
        /// </summary>
        public bool SearchSwitch { get; set; } = true;

        /// <summary>
        /// 运营开关
        /// </summary>
        public bool PreRollSwitch { get; set; } = true;



        /// <summary>
        /// All four switches start true, so a message that omits any of tags 0 to 3 leaves that
        /// switch on.
        /// </summary>
        public override void ReadFrom(JceInputStream ins)
        {
            BannerSwitch = ins.Read(BannerSwitch, 0, false);
            XfqSwitch = ins.Read(XfqSwitch, 1, false);
            SearchSwitch = ins.Read(SearchSwitch, 2, false);
            PreRollSwitch = ins.Read(PreRollSwitch, 3, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(BannerSwitch, 0);
            ous.Write(XfqSwitch, 1);
            ous.Write(SearchSwitch, 2);
            ous.Write(PreRollSwitch, 3);
        }
    }

    /// <summary>
    /// Top-level container keyed by int; each value is an AdvertiseInfo whose own map holds
    /// AdvertiseItem entries, and a trace id sits at tag 1.
    /// </summary>
    public class AdvertiseInfoVec : JceStruct
    {
        /// <summary>
        /// 所有实时广告共用
        /// </summary>
        public Dictionary<int, AdvertiseInfo> MapAllAdvertiseInfo { get; set; } = new Dictionary<int, AdvertiseInfo> { };

        public string sTraceId { get; set; } = "";

        public override void ReadFrom(JceInputStream ins)
        {
            // An absent tag 0 leaves the empty dictionary from the initializer, never null.
            MapAllAdvertiseInfo = (Dictionary<int, AdvertiseInfo>)ins.Read(MapAllAdvertiseInfo, 0, false);
            sTraceId = ins.Read(sTraceId, 1, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(MapAllAdvertiseInfo, 0);
            ous.Write(sTraceId, 1, true);
        }
    }

    /// <summary>
    /// Pairs an opaque byte payload at tag 0 with an AdvertiseSwitch at tag 1 and the request type
    /// at tag 2; the payload bytes are not interpreted in this class.
    /// </summary>
    public class AdvertiseJce : JceStruct
    {
        public byte[] Bytes { get; set; } = null!;

        public AdvertiseSwitch Switch { get; set; } = null!;

        /// <summary>
        /// Defaults to EAdReqType.None, the value left in place when tag 2 is absent.
        /// </summary>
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

    public class AdvertiseLandingMsg : JceStruct
    {
        public string LandingUrl { get; set; } = "";

        /// <summary>
        /// LandingType has no initializer, so it starts at the enum's zero value and keeps it if
        /// tag 1 is missing.
        /// </summary>
        public EAdLandingType LandingType { get; set; }

        public string AdvertiseId { get; set; } = "";

        /// <summary>
        /// ShowType starts at -1, so a message without tag 3 decodes to -1 rather than 0.
        /// </summary>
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
            ous.Write(LandingUrl, 0, true);
            ous.Write((int)LandingType, 1);
            ous.Write(AdvertiseId, 2, true);
            ous.Write(ShowType, 3);
        }
    }

    /// <summary>
    /// Request envelope with the location enum at tag 0, an opaque byte payload at tag 1 and a
    /// trace id at tag 2.
    /// </summary>
    public class AdvertiseReqInfo : JceStruct
    {
        public EReqAdvLocation ReqAdvLocation { get; set; }

        public byte[] Bytes { get; set; } = null!;

        public string sTraceId { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            // The enum is read as an int, using its current value as the fallback, and cast back.
            ReqAdvLocation = (EReqAdvLocation)_is.Read((int)ReqAdvLocation, 0, false);
            Bytes = _is.Read(Bytes, 1, false);
            sTraceId = _is.Read(sTraceId, 2, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((int)ReqAdvLocation, 0);
            _os.Write(Bytes, 1);
            _os.Write(sTraceId, 2, true);
        }
    }

    /// <summary>广播触发播放声音</summary>
    public class AdvertiseSoundBrocast : JceStruct
    {
        /// <summary>
        /// Maps a string key to the volume and visibility settings in AdvertiseSoundBrocastInfo; it
        /// starts empty, so an absent tag 0 leaves an empty map.
        /// </summary>
        public Dictionary<string, AdvertiseSoundBrocastInfo> cfg = new Dictionary<string, AdvertiseSoundBrocastInfo>
        {
        };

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
        /// <summary>
        /// No initializers here: both doubles start at 0.0 and the bool at false, and a decode
        /// without the matching tag leaves those values.
        /// </summary>
        public double dPlayerSound { get; set; }

        public bool bToolWndVisibility { get; set; }

        public double dSound { get; set; }

        public override void ReadFrom(JceInputStream ins)
        {
            dPlayerSound = ins.Read(dPlayerSound, 0, false);
            bToolWndVisibility = ins.Read(bToolWndVisibility, 1, false);
            dSound = ins.Read(dSound, 2, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(dPlayerSound, 0);
            ous.Write(bToolWndVisibility, 1);
            ous.Write(dSound, 2);
        }
    }

    /// <summary>
    /// Serves two serializers: the JsonPropertyName attributes fix the camel-case JSON names for
    /// System.Text.Json, while ReadFrom and WriteTo place the same seven values at Jce tags 0 to 6.
    /// </summary>
    public class AdvertiseSoundInfo : JceStruct
    {
        /// <summary>
        /// 是否开启广告静音
        /// </summary>
        [JsonPropertyName("soundSwitch")]
        public bool SoundSwitch { get; set; } = false;

        /// <summary>
        /// 广告音量
        /// </summary>
        [JsonPropertyName("sound")]
        public double Sound { get; set; } = 0.1;

        /// <summary>
        /// 是否开启广告音量淡入
        /// </summary>
        [JsonPropertyName("soundFadeInSwitch")]
        public bool SoundFadeInSwitch { get; set; } = true;

        /// <summary>
        /// 广告音量淡入时长
        /// </summary>
        [JsonPropertyName("fadeInTime")]
        public int FadeInTime { get; set; } = 2;

        /// <summary>
        /// 是否走静音策略2
        /// </summary>
        [JsonPropertyName("strategy2")]
        public bool Strategy2 { get; set; } = false;

        /// <summary>
        /// 走静音策略1的广告音量
        /// </summary>
        [JsonPropertyName("s1Sound")]
        public double Strategy1Sound { get; set; } = 0.5;

        /// <summary>
        /// SoundOutput has no JsonPropertyName, so its JSON name comes from the serializer's naming
        /// policy, which by default is the property name itself; on the Jce side it is tag 6.
        /// </summary>
        public double SoundOutput { get; set; } = 0.1;

        /// <summary>
        /// Defaults survive absent tags: a message carrying only tag 1 with 0.3 yields Sound 0.3,
        /// while Strategy1Sound stays 0.5 and FadeInTime stays 2.
        /// </summary>
        public override void ReadFrom(JceInputStream ins)
        {
            SoundSwitch = ins.Read(SoundSwitch, 0, false);
            Sound = ins.Read(Sound, 1, false);
            SoundFadeInSwitch = ins.Read(SoundFadeInSwitch, 2, false);
            FadeInTime = ins.Read(FadeInTime, 3, false);
            Strategy2 = ins.Read(Strategy2, 4, false);
            Strategy1Sound = ins.Read(Strategy1Sound, 5, false);
            SoundOutput = ins.Read(SoundOutput, 6, false);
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
    /// A flag at tag 0 and a height at tag 1; the height is 64 whenever tag 1 is absent.
    /// </summary>
    public class AdvertiseStateNotice : JceStruct
    {
        public bool IsTopShow = false;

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
    /// 播放状态通知
    /// </summary>
    public class PlayInfo : JceStruct
    {
        /// <summary>
        /// 视频当前进度 单位：ms
        /// </summary>
        public int CurrentProgress { get; set; } = 300;

        /// <summary>
        /// 声音 0关  1开
        /// </summary>
        public int Voice { get; set; } = 1;

        /// <summary>
        /// 花牌播放进度 当前花牌播放ms数
        /// </summary>
        public int PlayProgress { get; set; }

        /// <summary>
        /// 开关全屏状态 0小窗  1全屏
        /// </summary>
        public int Frame { get; set; } = 1;


        /// <summary>
        /// Missing tags leave the initializers in place, so an empty message decodes to
        /// CurrentProgress 300, Voice 1, PlayProgress 0 and Frame 1.
        /// </summary>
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
}
