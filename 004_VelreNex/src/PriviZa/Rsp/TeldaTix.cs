/*
 * Declares the Jce structures for ad content and award data. AdvertiseInfo holds one ad's display,
 * tracking, slot and landing fields. The placement message classes wrap it with a video part and,
 * in most of them, a QR code and sound info. Award data is nested: AdAwardBatchInfo maps integers
 * to AdAwardInfo, which maps integers to AwardGiftInfo. Nested structs and collections are passed
 * to the stream whole, so each child's own WriteTo and ReadFrom run inside its parent's.
 * Collections and struct-typed members have no initializer and stay null until they are assigned
 * or read.
 */
using PriviZa.Landing;
using PriviZa.Config;
using Wup.Jce;
using System.Collections.Generic;

namespace PriviZa.Rsp
{
    /// <summary>
    /// One gift entry in an award, with an image URL on tag 0 and a count on tag 1. It is used as
    /// the value type of AdAwardInfo.AwardGiftMap.
    /// </summary>
    public class AwardGiftInfo : JceStruct
    {
        public string AwardImgUrl { get; set; } = "";
        public int AwardNum { get; set; } = 0;
        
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
    /// Groups several AdAwardInfo entries under integer keys on tag 0, together with an Id on tag
    /// 1.
    /// </summary>
    public class AdAwardBatchInfo : JceStruct
    {
        public Dictionary<int, AdAwardInfo> AdAwardInfos { get; set; }
        
        /// <summary>
        /// Starts at -1 rather than 0 on construction, the same default that AdAwardInfo.Id uses.
        /// </summary>
        public int Id { get; set; } = -1;
        
        public override void ReadFrom(JceInputStream _is)
        {
            // Decoding this map runs AdAwardInfo.ReadFrom for each value, and that method reads
            // its own AwardGiftMap, so one batch decodes three struct levels deep.
            AdAwardInfos = (Dictionary<int, AdAwardInfo>)_is.Read(AdAwardInfos, 0, false);
            Id = _is.Read(Id, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(AdAwardInfos, 0);
            _os.Write(Id, 1);
        }
    }

    /// <summary>
    /// Describes one award. Round is counted against RoundMax. The award also has a description, a
    /// gift map keyed by integer, a trace id, string parameters in mpAwardParam, a business code
    /// and a task id.
    /// </summary>
    public class AdAwardInfo : JceStruct
    {
        public int Round { get; set; } = 0;
        public int RoundMax { get; set; } = 0;
        public string AwardDesc { get; set; } = "";
        public string AwardMark { get; set; } = "";
        public Dictionary<int, AwardGiftInfo> AwardGiftMap { get; set; }
        public string sTraceId { get; set; } = "";
        /// <summary>
        /// Defaults to -1 as in AdAwardBatchInfo and is carried on tag 5, between the trace id and
        /// the parameter map.
        /// </summary>
        public int Id { get; set; } = -1;
        public Dictionary<string, string> mpAwardParam { get; set; }
        public int iBusiness { get; set; }
        public string TaskId { get; set; } = "";
        /// <summary>
        /// Reads tags 0 through 8 in the same order WriteTo writes them. Both dictionaries come
        /// back through casts of the reader's untyped result.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            Round = _is.Read(Round, 0, false);
            RoundMax = _is.Read(RoundMax, 1, false);
            AwardDesc = _is.Read(AwardDesc, 2, false);
            AwardGiftMap = (Dictionary<int, AwardGiftInfo>)_is.Read(AwardGiftMap, 3, false);
            sTraceId = _is.Read(sTraceId, 4, false);
            Id = _is.Read(Id, 5, false);
            mpAwardParam = (Dictionary<string, string>)_is.Read(mpAwardParam, 6, false);
            iBusiness = _is.Read(iBusiness, 7, false);
            TaskId = _is.Read(TaskId, 8, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(Round, 0);
            _os.Write(RoundMax, 1);
            _os.Write(AwardDesc, 2, true);
            _os.Write(AwardGiftMap, 3);
            _os.Write(sTraceId, 4, true);
            _os.Write(Id, 5);
            _os.Write(mpAwardParam, 6);
            _os.Write(iBusiness, 7);
            _os.Write(TaskId, 8, true);
        }
    }

    /// <summary>
    /// Card placement message. It holds the ad, its video, a QR code (the only member annotated as
    /// nullable) and an Extra map on tag 3.
    /// </summary>
    public class AdvertiseCardMsg : JceStruct
    {
        public AdvertiseInfo AdvInfo { get; set; }
        public AdvertiseVideoInfo AdvVideoInfo { get; set; }
        public AdvertiseQrCodeInfo? QrCodeInfo { get; set; }
        /// <summary>
        /// Values are typed as object. Whatever is stored here must be something the Jce stream can
        /// encode, and readers must check each value's runtime type.
        /// </summary>
        public Dictionary<string, object> Extra { get; set; }

        public override void ReadFrom(JceInputStream ins)
        {
            AdvInfo = (AdvertiseInfo)ins.Read(AdvInfo, 0, false);
            AdvVideoInfo = (AdvertiseVideoInfo)ins.Read(AdvVideoInfo, 1, false);
            QrCodeInfo = (AdvertiseQrCodeInfo?)ins.Read(QrCodeInfo, 2, false);
            Extra = (Dictionary<string, object>)ins.Read(Extra, 3, false);
        }
 
        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(AdvInfo, 0);
            ous.Write(AdvVideoInfo, 1);
            ous.Write(QrCodeInfo, 2);
            ous.Write(Extra, 3);
        }
    }

    /// <summary>
    /// Box-style video message. Its first three tags match AdvertiseCardMsg, followed by the box
    /// icon URL and box type as strings and the sound info on tag 5.
    /// </summary>
    public class AdvertiseTrBoxVideoMsg : JceStruct
    {
        public AdvertiseInfo AdvInfo { get; set; }
        public AdvertiseVideoInfo AdvVideoInfo { get; set; }
        public AdvertiseQrCodeInfo? QrCodeInfo { get; set; }
        public string BoxIconUrl { get; set; } = "";
        public string BoxType { get; set; } = "";
        /// <summary>
        /// SoundInfo is a public field rather than a property, here and in the other messages that
        /// carry it. It is still read and written under its tag like the properties.
        /// </summary>
        public AdvertiseSoundInfo SoundInfo;
        public override void ReadFrom(JceInputStream ins)
        {
            AdvInfo = (AdvertiseInfo)ins.Read(AdvInfo, 0, false);
            AdvVideoInfo = (AdvertiseVideoInfo)ins.Read(AdvVideoInfo, 1, false);
            QrCodeInfo = (AdvertiseQrCodeInfo?)ins.Read(QrCodeInfo, 2, false);
            BoxIconUrl = ins.Read(BoxIconUrl, 3, false);
            BoxType = ins.Read(BoxType, 4, false);
            SoundInfo = (AdvertiseSoundInfo)ins.Read(SoundInfo, 5, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(AdvInfo, 0);
            ous.Write(AdvVideoInfo, 1);
            ous.Write(QrCodeInfo, 2);
            ous.Write(BoxIconUrl, 3, true);
            ous.Write(BoxType, 4, true);
            ous.Write(SoundInfo, 5);
        }
    }

    /// <summary>
    /// One element of AdvertiseRewardMsg, holding the ad, video and QR code on tags 0 to 2. It has
    /// no sound or trace fields of its own.
    /// </summary>
    public class RewardMsg : JceStruct
    {
        public AdvertiseInfo AdvInfo { get; set; }
        public AdvertiseVideoInfo AdvVideoInfo { get; set; }
        public AdvertiseQrCodeInfo QrCodeInfo { get; set; }

        public override void ReadFrom(JceInputStream ins)
        {
            AdvInfo = (AdvertiseInfo)ins.Read(AdvInfo, 0, false);
            AdvVideoInfo = (AdvertiseVideoInfo)ins.Read(AdvVideoInfo, 1, false);
            QrCodeInfo = (AdvertiseQrCodeInfo)ins.Read(QrCodeInfo, 2, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(AdvInfo, 0);
            ous.Write(AdvVideoInfo, 1);
            ous.Write(QrCodeInfo, 2);
        }
    }

    /// <summary>
    /// Reward placement message. A list of RewardMsg entries is on tag 0, and a single SoundInfo on
    /// tag 1 covers the whole list.
    /// </summary>
    public class AdvertiseRewardMsg : JceStruct
    {
        public List<RewardMsg> RewardMsgVec { get; set; }
        public AdvertiseSoundInfo SoundInfo;
        public override void ReadFrom(JceInputStream ins)
        {
            // Each element of the list is decoded through RewardMsg.ReadFrom.
            RewardMsgVec = (List<RewardMsg>)ins.Read(RewardMsgVec, 0, false);
            SoundInfo = (AdvertiseSoundInfo)ins.Read(SoundInfo, 1, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(RewardMsgVec, 0);
            ous.Write(SoundInfo, 1);
        }
    }

    /// <summary>
    /// Element type of AdvertiseSmallWindmillMsg, holding only the ad and its video.
    /// </summary>
    public class SmallWindmillMsg : JceStruct
    {
        public AdvertiseInfo AdvInfo { get; set; }
        public AdvertiseVideoInfo AdvVideoInfo { get; set; }

        public override void ReadFrom(JceInputStream ins)
        {
            AdvInfo = (AdvertiseInfo)ins.Read(AdvInfo, 0, false);
            AdvVideoInfo = (AdvertiseVideoInfo)ins.Read(AdvVideoInfo, 1, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(AdvInfo, 0);
            ous.Write(AdvVideoInfo, 1);
        }
    }




    /// <summary>
    /// Small-windmill placement message. It holds a list of SmallWindmillMsg on tag 0, an integer
    /// Source on tag 1 and the sound info on tag 2.
    /// </summary>
    public class AdvertiseSmallWindmillMsg : JceStruct
    {
        public List<SmallWindmillMsg> SmallWindmillMsgVec { get; set; }
        public int Source { get; set; } = 0;

        public AdvertiseSoundInfo SoundInfo;
        public override void ReadFrom(JceInputStream ins)
        {
            SmallWindmillMsgVec = (List<SmallWindmillMsg>)ins.Read(SmallWindmillMsgVec, 0, false);
            Source = ins.Read(Source, 1, false);
            SoundInfo = (AdvertiseSoundInfo)ins.Read(SoundInfo, 2, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(SmallWindmillMsgVec, 0);
            ous.Write(Source, 1);
            ous.Write(SoundInfo, 2);
        }
    }

    /// <summary>
    /// Offline placement message. It has the same tags, types and write order as
    /// AdvertisePreRollMsg (ad, video, QR code, trace id and sound on tags 0 to 4), so both classes
    /// encode equal values to the same bytes.
    /// </summary>
    public class AdvertiseOfflineMsg : JceStruct
    {
        public AdvertiseInfo AdvInfo { get; set; }
        public AdvertiseVideoInfo AdvVideoInfo { get; set; }
        public AdvertiseQrCodeInfo QrCodeInfo { get; set; }
        public string TraceId { get; set; } = "";
        public AdvertiseSoundInfo SoundInfo;

        public override void ReadFrom(JceInputStream ins)
        {
            AdvInfo = (AdvertiseInfo)ins.Read(AdvInfo, 0, false);
            AdvVideoInfo = (AdvertiseVideoInfo)ins.Read(AdvVideoInfo, 1, false);
            QrCodeInfo = (AdvertiseQrCodeInfo)ins.Read(QrCodeInfo, 2, false);
            TraceId = ins.Read(TraceId, 3, false);
            SoundInfo = (AdvertiseSoundInfo)ins.Read(SoundInfo, 4, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(AdvInfo, 0);
            ous.Write(AdvVideoInfo, 1);
            ous.Write(QrCodeInfo, 2);
            ous.Write(TraceId, 3, true);
            ous.Write(SoundInfo, 4);
        }
    }

    /// <summary>
    /// Video part of an ad: the playback URL, the duration as an int, a transfer URL and a
    /// first-frame image URL, on tags 0 to 3.
    /// </summary>
    public class AdvertiseVideoInfo : JceStruct
    {
        public string VideoUrl { get; set; } = "";
        public int VideoDuration { get; set; } = 0;
        public string TransferVideoUrl { get; set; } = "";
        public string FirstFrameUrl { get; set; } = "";

        public override void ReadFrom(JceInputStream ins)
        {
            VideoUrl = ins.Read(VideoUrl, 0, false);
            VideoDuration = ins.Read(VideoDuration, 1, false);
            TransferVideoUrl = ins.Read(TransferVideoUrl, 2, false);
            FirstFrameUrl = ins.Read(FirstFrameUrl, 3, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(VideoUrl, 0, true);
            ous.Write(VideoDuration, 1);
            ous.Write(TransferVideoUrl, 2, true);
            ous.Write(FirstFrameUrl, 3, true);
        }
    }

    /// <summary>
    /// Task variant of the box placement. It holds the ad plus an integer FormId and a UuidKey
    /// string, with no video, QR code or sound.
    /// </summary>
    public class AdvertiseTrBoxTaskMsg : JceStruct
    {
        public AdvertiseInfo AdvInfo { get; set; }
        public int FormId { get; set; } = 0;
        public string UuidKey { get; set; } = "";

        public override void ReadFrom(JceInputStream ins)
        {
            AdvInfo = (AdvertiseInfo)ins.Read(AdvInfo, 0, false);
            FormId = ins.Read(FormId, 1, false);
            UuidKey = ins.Read(UuidKey, 2, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(AdvInfo, 0);
            ous.Write(FormId, 1);
            ous.Write(UuidKey, 2, true);
        }
    }


    /// <summary>
    /// Wraps only an AdvertiseInfo on tag 0, so its encoded form is the ad alone inside one struct
    /// tag.
    /// </summary>
    public class AdvertiseXfqMsg : JceStruct
    {
        public AdvertiseInfo AdvInfo { get; set; }

        public override void ReadFrom(JceInputStream ins)
        {
            AdvInfo = (AdvertiseInfo)ins.Read(AdvInfo, 0, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(AdvInfo, 0);
        }
    }

    /// <summary>
    /// Same single-member layout as AdvertiseXfqMsg: one AdvertiseInfo on tag 0.
    /// </summary>
    public class AdvertiseSearchMsg : JceStruct
    {
        public AdvertiseInfo AdvInfo { get; set; }

        public override void ReadFrom(JceInputStream ins)
        {
            AdvInfo = (AdvertiseInfo)ins.Read(AdvInfo, 0, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(AdvInfo, 0);
        }
    }


    /// <summary>
    /// Pre-roll placement message, with the same layout as AdvertiseOfflineMsg.
    /// </summary>
    public class AdvertisePreRollMsg : JceStruct
    {
        public AdvertiseInfo AdvInfo { get; set; }
        public AdvertiseVideoInfo AdvVideoInfo { get; set; }
        public AdvertiseQrCodeInfo QrCodeInfo { get; set; }
        public string TraceId { get; set; } = "";
        public AdvertiseSoundInfo SoundInfo;

        public override void ReadFrom(JceInputStream ins)
        {
            AdvInfo = (AdvertiseInfo)ins.Read(AdvInfo, 0, false);
            AdvVideoInfo = (AdvertiseVideoInfo)ins.Read(AdvVideoInfo, 1, false);
            QrCodeInfo = (AdvertiseQrCodeInfo)ins.Read(QrCodeInfo, 2, false);
            TraceId = ins.Read(TraceId, 3, false);
            SoundInfo = (AdvertiseSoundInfo)ins.Read(SoundInfo, 4, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(AdvInfo, 0);
            ous.Write(AdvVideoInfo, 1);
            ous.Write(QrCodeInfo, 2);
            ous.Write(TraceId, 3, true);
            ous.Write(SoundInfo, 4);
        }
    }

    /// <summary>
    /// Banner placement message. Turn starts at 1 on construction and is declared first, but it
    /// travels on tag 2, between the video and the QR code.
    /// </summary>
    public class AdvertiseBannerMsg : JceStruct
    {
        public int Turn { get; set; } = 1;
        public AdvertiseInfo AdvInfo { get; set; }
        public AdvertiseVideoInfo AdvVideoInfo { get; set; }
        public AdvertiseQrCodeInfo QrCodeInfo { get; set; }
        public AdvertiseSoundInfo SoundInfo;
        public string TraceId { get; set; } = "";

        /// <summary>
        /// Read order follows the tags, not the declaration order: AdvInfo, AdvVideoInfo, Turn,
        /// QrCodeInfo, SoundInfo, TraceId.
        /// </summary>
        public override void ReadFrom(JceInputStream ins)
        {
            AdvInfo = (AdvertiseInfo)ins.Read(AdvInfo, 0, false);
            AdvVideoInfo = (AdvertiseVideoInfo)ins.Read(AdvVideoInfo, 1, false);
            Turn = ins.Read(Turn, 2, false);
            QrCodeInfo = (AdvertiseQrCodeInfo)ins.Read(QrCodeInfo, 3, false);
            SoundInfo = (AdvertiseSoundInfo)ins.Read(SoundInfo, 4, false);
            TraceId = ins.Read(TraceId, 5, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(AdvInfo, 0);
            ous.Write(AdvVideoInfo, 1);
            ous.Write(Turn, 2);
            ous.Write(QrCodeInfo, 3);
            ous.Write(SoundInfo, 4);
            ous.Write(TraceId, 5, true);
        }
    }

    /// <summary>
    /// 广告条
    /// </summary>
    public class AdvertiseInfo: JceStruct
    {
        public string Id { get; set; } = "";
        public string ImageUrl { get; set; } = "";
        public string IconUrl { get; set; } = "";
        public string Title { get; set; } = "";
        /// <summary>
        /// Brand is declared after Title but travels on tag 18, after AdEnvReqUniqId, so the stream
        /// order differs from the declaration order.
        /// </summary>
        public string Brand { get; set; } = "";
        /// <summary>
        /// Description is the only string with non-empty initial text. Every other string in this
        /// class starts empty.
        /// </summary>
        public string Description { get; set; } = "不容错过，邀您体验";
        public string ActionTxt { get; set; } = "";
        public string TraceId { get; set; } = "";
        public int TemplateId { get; set; } = 0;
        public int ShowSec { get; set; } = 0;
        public string Tags { get; set; } = "";
        /// <summary>
        /// ElementId and RoomPid are 64-bit and use the long overloads on tags 10 and 11.
        /// </summary>
        public long ElementId { get; set; } = 0;
        public long RoomPid { get; set; } = 0;
        public string ServerContext { get; set; } = "";
        /// <summary>
        /// The enum has no initializer, so it starts at its zero value. On the wire it is an int on
        /// tag 13.
        /// </summary>
        public EAdLandingType LandingType { get; set; }
        public string LandingUrl { get; set; } = "";
        public string SlotCode { get; set; } = "";
        public int SlotCnt { get; set; } = 0;
        public string AdEnvReqUniqId { get; set; } = "";
        /// <summary>
        /// An opaque byte list on tag 19, which this class carries but never inspects.
        /// </summary>
        public List<byte> adExtCommonInfo { get; set; }

        public override void ReadFrom(JceInputStream ins)
        {
            Id = ins.Read(Id, 0, false);
            ImageUrl = ins.Read(ImageUrl, 1, false);
            IconUrl = ins.Read(IconUrl, 2, false);
            Title = ins.Read(Title, 3, false);
            Description = ins.Read(Description, 4, false);
            ActionTxt = ins.Read(ActionTxt, 5, false);
            TraceId = ins.Read(TraceId, 6, false);
            TemplateId = ins.Read(TemplateId, 7, false);
            ShowSec = ins.Read(ShowSec, 8, false);
            Tags = ins.Read(Tags, 9, false);
            ElementId = ins.Read(ElementId, 10, false);
            RoomPid = ins.Read(RoomPid, 11, false);
            ServerContext = ins.Read(ServerContext, 12, false);
            // The enum goes through its int value: the current value is cast to int for the call
            // and the result is cast back. An int that matches no named member still becomes an
            // EAdLandingType.
            LandingType = (EAdLandingType)ins.Read((int)LandingType, 13, false);
            LandingUrl = ins.Read(LandingUrl, 14, false);
            SlotCode = ins.Read(SlotCode, 15, false);
            SlotCnt = ins.Read(SlotCnt, 16, false);
            AdEnvReqUniqId = ins.Read(AdEnvReqUniqId, 17, false);
            Brand = ins.Read(Brand, 18, false);
            adExtCommonInfo = (List<byte>)ins.Read(adExtCommonInfo, 19, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            // Every string is written with the extra true argument. The integer, long, enum and
            // byte-list writes use the two-argument form.
            ous.Write(Id, 0, true);
            ous.Write(ImageUrl, 1, true);
            ous.Write(IconUrl, 2, true);
            ous.Write(Title, 3, true);
            ous.Write(Description, 4, true);
            ous.Write(ActionTxt, 5, true);
            ous.Write(TraceId, 6, true);
            ous.Write(TemplateId, 7);
            ous.Write(ShowSec, 8);
            ous.Write(Tags, 9, true);
            ous.Write(ElementId, 10);
            ous.Write(RoomPid, 11);
            ous.Write(ServerContext, 12, true);
            ous.Write((int)LandingType, 13);
            ous.Write(LandingUrl, 14, true);
            ous.Write(SlotCode, 15, true);
            ous.Write(SlotCnt, 16);
            ous.Write(AdEnvReqUniqId, 17, true);
            ous.Write(Brand, 18, true);
            ous.Write(adExtCommonInfo, 19);
        }
    }
}
