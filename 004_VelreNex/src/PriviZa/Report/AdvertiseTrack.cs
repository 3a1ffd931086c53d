/*
 * Defines the JCE structs used to report ad tracking: PlayInfo for playback state, HsReportInfo
 * and NewHsReportInfo for replay data, and FunnelTrack for funnel statistics. AdvertiseTrackNotice
 * nests all four alongside a landing type and report flags under tags 0 to 22. SetTrackSdkConfig
 * wraps a notice with an SDK configuration. Each class reads and writes a field under the same
 * tag, so a nested struct is encoded inside its parent's tag, and initializer defaults serve as
 * fallbacks when a tag is missing.
 */
using Wup.Jce;
using System.Collections.Generic;
using PriviZa.Landing;

namespace PriviZa.Report
{
    /// <summary>
    /// Playback state in which CurrentProgress starts at 300 and Voice and Frame at 1. These values
    /// survive a read that lacks their tags.
    /// </summary>
    public class PlayInfo : JceStruct
    {
        public int CurrentProgress { get; set; } = 300;
        public int Voice { get; set; } = 1;
        public int PlayProgress { get; set; }
        public int Frame { get; set; } = 1;
        public override void ReadFrom(JceInputStream _is)
        {
            CurrentProgress = _is.Read(CurrentProgress, 0, false);
            this.Voice = _is.Read(Voice, 1, false);
            PlayProgress = _is.Read(PlayProgress, 2, false);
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
    
    public class HsReportInfo : JceStruct
    {
        public string RoomGameId { get; set; } = "";//标识推荐序列
        public string RoomId { get; set; } = "";//直播间id
        public string GameId { get; set; } = "";//开播直播类型对应游戏ID
        public int TemplateId { get; set; } = 0;//样式ID
        /// <summary>
        /// Tag order differs from declaration order: TemplateId is tag 2 and GameId is tag 3.
        /// WriteTo keeps the same mapping, so reordering the properties is harmless, but changing a
        /// tag number breaks peers.
        /// </summary>
        public override void ReadFrom(JceInputStream ins)
        {
            RoomGameId = ins.Read(RoomGameId, 0, false);
            RoomId = ins.Read(RoomId, 1, false);
            TemplateId = ins.Read(TemplateId, 2, false);
            GameId = ins.Read(GameId, 3, false);

        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(RoomGameId, 0);
            ous.Write(RoomId, 1);
            ous.Write(TemplateId, 2);
            ous.Write(GameId, 3);
        }
    }

    /// <summary>
    /// Nested by MiniPrograms and AdvertiseTrackNotice. All three strings default to empty.
    /// </summary>
    public class NewHsReportInfo : JceStruct
    {
        public string AdStyle { get; set; } = "";//广告样式
        public string AdClickArea { get; set; } = "";  //点击区域
        public string CloseType { get; set; } = "";//关闭位置    
        /// <summary>
        /// Tags start at 1, and nothing is read or written at tag 0.
        /// </summary>
        public override void ReadFrom(JceInputStream ins)
        {
            this.AdStyle = ins.Read(this.AdStyle, 1, false);
            this.AdClickArea = ins.Read(this.AdClickArea, 2, false);
            this.CloseType = ins.Read(this.CloseType, 3, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(this.AdStyle, 1);
            ous.Write(this.AdClickArea, 2);
            ous.Write(this.CloseType, 3);
        }
    }

    /// <summary>
    /// 漏斗上报统计信息
    /// </summary>
    public class FunnelTrack : JceStruct
    {
        public long Ideaid { get; set; }
        public long Unitid { get; set; }
        public int bAms { get; set; }
        public int bBidding { get; set; }
        public string innerSlotid { get; set; } = "";
        public string RecommendTraceid { get; set; } = "";//标识推荐序列
        public int CardPosition { get; set; } = -1;//卡片位置  (中卡不上报)
        public int result { get; set; } = 0;//广告展示结果 0.成功 1.失败       (中卡不上报)
        public string reason { get; set; } = "";//失败原因 result=1 reason = 1不展示原因(只有在result = 1的时候需要填,成功则为空)   (中卡不上报)
        /// <summary>
        /// Nine fields at tags 0 to 8. The longs Ideaid and Unitid and the ints bAms and bBidding
        /// default to 0 when their tags are absent.
        /// </summary>
        public override void ReadFrom(JceInputStream ins)
        {
            this.Ideaid = ins.Read(this.Ideaid, 0, false);
            this.Unitid = ins.Read(this.Unitid, 1, false);
            this.bAms = ins.Read(this.bAms, 2, false);
            this.bBidding = ins.Read(this.bBidding, 3, false);
            this.innerSlotid = ins.Read(this.innerSlotid, 4, false);
            this.RecommendTraceid = ins.Read(this.RecommendTraceid, 5, false);
            this.CardPosition = ins.Read(this.CardPosition, 6, false);
            this.result = ins.Read(this.result, 7, false);
            this.reason = ins.Read(this.reason, 8, false);

        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(this.Ideaid, 0);
            ous.Write(this.Unitid, 1);
            ous.Write(this.bAms, 2);
            ous.Write(this.bBidding, 3);
            ous.Write(this.innerSlotid, 4);
            ous.Write(this.RecommendTraceid, 5);
            ous.Write(this.CardPosition, 6);
            ous.Write(this.result, 7);
            ous.Write(this.reason, 8);
        }
    }

    /// <summary>
    /// The main tracking notice. FunnelTrackInfo and extra start non-null, while AdPlayInfo,
    /// AdHsReportInfo and NewAdHsReportInfo stay null unless assigned or read.
    /// </summary>
    public class AdvertiseTrackNotice : JceStruct
    {
        public int TrackType { get; set; }
        public int ShowType { get; set; } = -1;
        public string LandingUrl { get; set; } = "";
        public string Se { get; set; } = "";
        public string Id { get; set; } = "";
        public PlayInfo AdPlayInfo { get; set; }
        public bool CloseNeedEnv { get; set; }
        public string PlayAmsJson { get; set; } = "";
        public bool IsThirdReport { get; set; } = true;  //是否上报友盟或则amazon
        public HsReportInfo AdHsReportInfo { get; set; }   //互娱广告回放信息
        public string AnchorUid { get; set; } = "";  //该字段用于回传
        public string TraceId { get; set; } = "";//同屏标识
        public EAdLandingType LandingType { get; set; }
        public NewHsReportInfo NewAdHsReportInfo { get; set; }   //互娱回放信息
        public int TemplateId { get; set; }
        public long ElementId { get; set; }
        /// <summary>
        /// IsThirdReport, IsZenterixReport and IsHaiSeeReport all default to true. A stream that
        /// lacks their tags therefore leaves them true.
        /// </summary>
        public bool IsZenterixReport { get; set; } = true;
        public FunnelTrack FunnelTrackInfo { get; set; } = new FunnelTrack();
        public int slotCnt { get; set; }
        public string slotCode { get; set; } = "";
        public string adenvReqUniqId { get; set; } = "";
        public Dictionary<string, byte[]> extra { get; set; } = new Dictionary<string, byte[]>();
        public bool IsHaiSeeReport { get; set; } = true;

        /// <summary>
        /// Reads tags 0 to 22 in ascending order, matching WriteTo. The enum at tag 12 is read as
        /// an int with the current value as fallback and cast back without a range check.
        /// </summary>
        public override void ReadFrom(JceInputStream ins)
        {
            TrackType = ins.Read(TrackType, 0, false);
            ShowType = ins.Read(ShowType, 1, false);
            LandingUrl = ins.Read(LandingUrl, 2, false);
            Se = ins.Read(Se, 3, false);
            Id = ins.Read(Id, 4, false);
            AdPlayInfo = ins.Read(AdPlayInfo, 5, false);
            CloseNeedEnv = ins.Read(CloseNeedEnv, 6, false);
            PlayAmsJson = ins.Read(PlayAmsJson, 7, false);
            IsThirdReport = ins.Read(IsThirdReport, 8, false);
            AdHsReportInfo = ins.Read(AdHsReportInfo, 9, false);
            AnchorUid = ins.Read(AnchorUid, 10, false);
            TraceId = ins.Read(TraceId, 11, false);
            LandingType = (EAdLandingType)ins.Read((int) LandingType, 12, false);
            NewAdHsReportInfo = ins.Read(NewAdHsReportInfo, 13, false);
            TemplateId = ins.Read(TemplateId, 14, false);
            ElementId = ins.Read(ElementId, 15, false);
            IsZenterixReport = ins.Read(IsZenterixReport, 16, false);
            FunnelTrackInfo = ins.Read(FunnelTrackInfo, 17, false);
            slotCnt = ins.Read(slotCnt, 18, false);
            slotCode = ins.Read(slotCode, 19, false);
            adenvReqUniqId = ins.Read(adenvReqUniqId, 20, false);
            extra = ins.Read(extra, 21, false);
            IsHaiSeeReport = ins.Read(IsHaiSeeReport, 22, false);
        }

        /// <summary>
        /// Writes tags 0 to 22 in the same order they are read. A new field must take an unused tag
        /// such as 23 in both methods.
        /// </summary>
        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(TrackType, 0);
            ous.Write(ShowType, 1);
            ous.Write(LandingUrl, 2);
            ous.Write(Se, 3);
            ous.Write(Id, 4);
            ous.Write(AdPlayInfo, 5);
            ous.Write(CloseNeedEnv, 6);
            ous.Write(PlayAmsJson, 7);
            ous.Write(IsThirdReport, 8);
            ous.Write(AdHsReportInfo, 9);
            ous.Write(AnchorUid, 10);
            ous.Write(TraceId, 11);
            ous.Write((int)LandingType, 12);
            ous.Write(NewAdHsReportInfo, 13);
            ous.Write(TemplateId, 14);
            ous.Write(ElementId, 15);
            ous.Write(IsZenterixReport, 16);
            ous.Write(FunnelTrackInfo, 17);
            ous.Write(slotCnt, 18);
            ous.Write(slotCode, 19);
            ous.Write(adenvReqUniqId, 20);
            ous.Write(extra, 21);
            ous.Write(IsHaiSeeReport, 22);
        }
    }
    
    /// <summary>
    /// Pairs an ad id and an SDK configuration JSON string with a nested AdvertiseTrackNotice at
    /// tag 4 and a string map at tag 5.
    /// </summary>
    public class SetTrackSdkConfig : JceStruct
    {
        public string Id { get; set; } = "";
        /*
         * demo
         *    {"clkParams":{"clkDown":{"w":200,"h":200,"x":0,"y":30},
         *    "clkUp":{"w":200,"h":200,"x":0,"y":94}},"stickTime":15}
         */
        public string SdkConf { get; set; } = "";
        /// <summary>
        /// Starts true and keeps that value when tag 2 is absent on read.
        /// </summary>
        public bool ThirdUrlState { get; set; } = true;
        public string ServerContextStr { get; set; } = "";
        public AdvertiseTrackNotice TrackNotice { get; set; }
        public Dictionary<string,string> Extra { get; set; }
        
        public override void ReadFrom(JceInputStream ins)
        {
            Id = ins.Read(Id, 0, false);
            SdkConf = ins.Read(SdkConf, 1, false);
            ThirdUrlState = ins.Read(ThirdUrlState, 2, false);
            ServerContextStr = ins.Read(ServerContextStr, 3, false);
            TrackNotice = ins.Read(TrackNotice, 4, false);
            Extra = ins.Read(Extra, 5, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(Id, 0);
            ous.Write(SdkConf, 1);
            ous.Write(ThirdUrlState, 2);
            ous.Write(ServerContextStr, 3);
            ous.Write(TrackNotice, 4);
            ous.Write(Extra, 5);
        }
    }
}
