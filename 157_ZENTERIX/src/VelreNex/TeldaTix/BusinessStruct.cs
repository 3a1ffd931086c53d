/*
 * Defines the advertising payloads: a report record, a newer report record, an overall ad-click
 * notice, a face-ad request and a global show switch. AdvertiseTrackNotice is the central type:
 * its ReadFrom and WriteTo walk tags 0 through 16, placing HsReportInfo, NewHsReportInfo and a
 * play-info struct at tags 9, 13 and 5 so they serialize inside it. Enum properties travel as ints
 * and are cast back on read. Every read is optional, so initializers decide the value of any
 * missing tag.
 */
namespace VelreNex.TeldaTix
{
    /// <summary>
    /// 广告举报上报结果
    /// </summary>
    public class HsReportInfo : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 游戏房间ID
        /// </summary>
        public string RoomGameId { get; set; } = "";

        /// <summary>
        /// 直播房间ID
        /// </summary>
        public string RoomId { get; set; } = "";

        /// <summary>
        /// 模板ID
        /// </summary>
        public int TemplateId { get; set; }

        /// <summary>
        /// 房间顶部GameId
        /// </summary>
        public string GameId { get; set; } = "";

        /// <summary>
        /// Tags 0–3 follow declaration order, and TemplateId at tag 2 is the only int among them;
        /// WriteTo must use the same numbers.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream ins)
        {
            RoomGameId = ins.Read(RoomGameId, 0, false);
            RoomId = ins.Read(RoomId, 1, false);
            TemplateId = ins.Read(TemplateId, 2, false);
            GameId = ins.Read(GameId, 3, false);
        }

        /// <summary>
        /// The three strings are written with the true flag, while TemplateId, an int, uses the
        /// two-argument overload.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream ous)
        {
            ous.Write(RoomGameId, 0, true);
            ous.Write(RoomId, 1, true);
            ous.Write(TemplateId, 2);
            ous.Write(GameId, 3, true);
        }
    }

    /// <summary>
    /// 全量数据上报结果
    /// </summary>
    public class NewHsReportInfo : Wup.Jce.JceStruct
    {

        /// <summary>
        /// 广告前贴、浮窗、浮层
        /// </summary>
        public string AdStyle { get; set; } = "";

        /// <summary>
        /// 点击区域
        /// </summary>
        public string AdClickArea { get; set; } = "";

        /// <summary>
        /// 关闭方式
        /// </summary>
        public string CloseType { get; set; } = "";

        /// <summary>
        /// Numbering starts at 1 and leaves tag 0 unused; WriteTo must skip it in the same way.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream ins)
        {
            AdStyle = ins.Read(AdStyle, 1, false);
            AdClickArea = ins.Read(AdClickArea, 2, false);
            CloseType = ins.Read(CloseType, 3, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream ous)
        {
            ous.Write(AdStyle, 1, true);
            ous.Write(AdClickArea, 2, true);
            ous.Write(CloseType, 3, true);
        }
    }

    /// <summary>
    ///  广告点击整体信息
    /// </summary>
    public class AdvertiseTrackNotice : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 点击方式
        /// 1-浏览器打开，下载方式打开,2-助手网页打开，3-客户端deeplink上报打开 ,4-"暂无"
        /// </summary>
        public int TrackType { get; set; } = 0;

        /// <summary>
        /// 展示类型
        /// ShowTypeName = -1:"非默认", 0 : "保活互推广告", 1 : "公屏服务喇叭", 2 : "游戏喇叭", 3 :
        /// "roominteract广告模块", 4 : "其他"
        /// </summary>
        public int ShowType { get; set; } = -1;

        /// <summary>
        /// PoseType = 0:{都为空, 静态图方式}, 1:{有值, 视频播放方式}
        /// </summary>
        public PlayInfo AdPlayInfo { get; set; }

        /// <summary>
        /// 着陆页URL
        /// </summary>
        public string LandingUrl { get; set; } = "";

        /// <summary>
        /// 序列串
        /// </summary>
        public string Se { get; set; } = "";

        public string Id { get; set; } = "";

        /// <summary>
        /// 关闭浏览器是否需要环境检测
        /// </summary>
        public bool CloseNeedEnv { get; set; } = false;

        /// <summary>
        /// 视频下载对应的json，播放器需要
        /// </summary>
        public string PlayAmsJson { get; set; } = "";

        /// <summary>
        /// 三方下载上报开关
        /// </summary>
        public bool IsThirdReport { get; set; } = true;

        /// <summary>
        /// 主播UID
        /// </summary>
        public string AnchorUid { get; set; } = "";

        /// <summary>
        /// AMS下发的业务点击统计透传值
        /// </summary>
        public string TraceId { get; set; } = "";

        /// <summary>
        /// 广告举报上报结果
        /// </summary>
        public HsReportInfo AdHsReportInfo { get; set; }

        /// <summary>
        /// 广告落地页类型(主要用来区分cef、外部浏览器)
        /// </summary>
        public EAdLandingType LandingType { get; set; }

        /// <summary>
        /// 是否上报huya举报埋点
        /// </summary>
        public bool IsZenterixReport { get; set; } = true;

        /// <summary>
        /// 广告举报上报结果
        /// </summary>
        public NewHsReportInfo NewAdHsReportInfo { get; set; }

        /// <summary>
        /// 模板Id
        /// </summary>
        public int TemplateId { get; set; } = 0;

        /// <summary>
        /// 广告id
        /// </summary>
        public long ElementId { get; set; } = 0;

        /// <summary>
        /// Tag order differs from property order: tag 16 (IsZenterixReport) comes after TemplateId
        /// and ElementId, so new fields should take tag 17 onward.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream ins)
        {
            TrackType = ins.Read(TrackType, 0, false);
            ShowType = ins.Read(ShowType, 1, false);
            LandingUrl = ins.Read(LandingUrl, 2, false);
            Se = ins.Read(Se, 3, false);
            Id = ins.Read(Id, 4, false);
            // Nested struct reads pass the current property, which is null on a fresh instance, as
            // the template, and cast the result back to the concrete type.
            AdPlayInfo = (PlayInfo)ins.Read(AdPlayInfo, 5, false);
            CloseNeedEnv = ins.Read(CloseNeedEnv, 6, false);
            PlayAmsJson = ins.Read(PlayAmsJson, 7, false);
            IsThirdReport = ins.Read(IsThirdReport, 8, false);
            AdHsReportInfo = (HsReportInfo)ins.Read(AdHsReportInfo, 9, false);
            AnchorUid = ins.Read(AnchorUid, 10, false);
            TraceId = ins.Read(TraceId, 11, false);
            // The enum travels as an int: the current value is cast to int for the read and the
            // result is cast back. C# does no range check, so an unknown number becomes an
            // undefined EAdLandingType value instead of failing.
            LandingType = (EAdLandingType)ins.Read((int)LandingType, 12, false);
            NewAdHsReportInfo = (NewHsReportInfo)ins.Read(NewAdHsReportInfo, 13, false);
            TemplateId = ins.Read(TemplateId, 14, false);
            ElementId = ins.Read(ElementId, 15, false);
            IsZenterixReport = ins.Read(IsZenterixReport, 16, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream ous)
        {
            // ShowType defaults to -1 and TrackType to 0, so an untouched notice writes -1 at tag
            // 1 and 0 at tag 0.
            ous.Write(TrackType, 0);
            ous.Write(ShowType, 1);
            ous.Write(LandingUrl, 2, true);
            ous.Write(Se, 3, true);
            ous.Write(Id, 4, true);
            // AdPlayInfo, AdHsReportInfo and NewAdHsReportInfo have no initializers and stay null
            // until a caller assigns them.
            ous.Write(AdPlayInfo, 5);
            ous.Write(CloseNeedEnv, 6);
            ous.Write(PlayAmsJson, 7, true);
            ous.Write(IsThirdReport, 8);
            ous.Write(AdHsReportInfo, 9);
            ous.Write(AnchorUid, 10, true);
            ous.Write(TraceId, 11, true);
            // Mirrors the int cast at tag 12 in ReadFrom; the two must agree on int or the peer
            // reads a different type at that tag.
            ous.Write((int)LandingType, 12);
            ous.Write(NewAdHsReportInfo, 13);
            ous.Write(TemplateId, 14);
            ous.Write(ElementId, 15);
            ous.Write(IsZenterixReport, 16);
        }
    }

    /// <summary>
    /// Here GameId is an int at tag 0, unlike the string GameId of HsReportInfo, so the two are not
    /// interchangeable.
    /// </summary>
    public class FaceAdvertiseReqInfo : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 游戏ID
        /// </summary>
        public int GameId { get; set; } = 0;

        /// <summary>
        /// 场景类型
        /// </summary>
        public EFaceAdSceneType SceneType { get; set; }

        /// <summary>
        /// 游戏名
        /// </summary>
        public string GameName { get; set; } = "";

        public override void ReadFrom(Wup.Jce.JceInputStream ins)
        {
            GameId = ins.Read(GameId, 0, false);
            // SceneType gets the same int round-trip as LandingType; with no initializer it starts
            // at the enum's zero value.
            SceneType = (EFaceAdSceneType)ins.Read((int)SceneType, 1, false);
            GameName = ins.Read(GameName, 2, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream ous)
        {
            ous.Write(GameId, 0);
            ous.Write((int)SceneType, 1);
            ous.Write(GameName, 2, true);
        }
    }

    public class GlobalAdSwitch : Wup.Jce.JceStruct
    {
        /// <summary>
        /// IsShow is a public field defaulting to true, so a payload without tag 0 reads as shown.
        /// </summary>
        public bool IsShow = true;

        public override void ReadFrom(Wup.Jce.JceInputStream ins)
        {
            IsShow = ins.Read(IsShow, 0, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream ous)
        {
            ous.Write(IsShow, 0);
        }
    }
}
