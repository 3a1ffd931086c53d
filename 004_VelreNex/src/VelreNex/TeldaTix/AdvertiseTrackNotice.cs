/*
 * Jce message for an ad tracking event: track and show type, landing URL, ad play and report info,
 * ids and two report flags. ReadFrom and WriteTo use tags 0 to 16 in the same order, which is not
 * the property declaration order. A new field therefore needs the same new tag number in both
 * methods. Every read is optional, so a missing tag leaves the property's starting value, such as
 * ShowType -1 or IsThirdReport true.
 */
using Wup.Jce;

namespace VelreNex.TeldaTix
{
    public  class AdvertiseTrackNotice : JceStruct
    {
        // 0:曝光，1:点击， 2： 推送
        public int TrackType { get; set; }
        // 展示方式
        public int ShowType { get; set; } = -1;

        public string LandingUrl { get; set; } = "";

        /// <summary>
        /// //广告一些信息
        /// </summary>
        public PlayInfo AdPlayInfo { get; set; }

        /// <summary>
        /// 关闭时需要透传的信息
        /// </summary>
        public bool CloseNeedEnv { get; set; } = false;

        public HsReportInfo AdHsReportInfo { get; set; }

        public string AnchorUid { get; set; } = "";

        public string TraceId { get; set; } = "";

        /// <summary>
        /// Travels as a plain int at tag 12. A received number with no EAdLandingType member still
        /// casts, giving an unnamed enum value.
        /// </summary>
        public EAdLandingType LandingType { get; set; } = EAdLandingType.Unknown;

        public NewHsReportInfo NewAdHsReportInfo { get; set; }

        public int TemplateId { get; set; }

        public long ElementId { get; set; }
        
        public string Se { get; set; } = "";

        public string Id { get; set; } = "";

        public string PlayAmsJson { get; set; } = "";

        /// <summary>
        /// Starts true, so a sender that omits tag 8 or tag 16 leaves IsThirdReport and
        /// IsZenterixReport switched on.
        /// </summary>
        public bool IsThirdReport { get; set; } = true;

        public bool IsZenterixReport { get; set; } = true;

        public override void ReadFrom(JceInputStream ins)
        {
            TrackType = ins.Read(TrackType, 0, false);
            ShowType = ins.Read(ShowType, 1, false);
            LandingUrl = ins.Read(LandingUrl, 2, false);
            Se = ins.Read(Se, 3, false);
            Id = ins.Read(Id, 4, false);
            AdPlayInfo = (PlayInfo) ins.Read(AdPlayInfo, 5, false);
            CloseNeedEnv = ins.Read(CloseNeedEnv, 6, false);
            PlayAmsJson = ins.Read(PlayAmsJson, 7, false);
            IsThirdReport = ins.Read(IsThirdReport, 8, false);
            AdHsReportInfo = (HsReportInfo) ins.Read(AdHsReportInfo, 9, false);
            AnchorUid = ins.Read(AnchorUid, 10, false);
            TraceId = ins.Read(TraceId, 11, false);
            // Round-trips through int: the current enum value is passed in as the default, and the
            // int that is read is cast back.
            LandingType = (EAdLandingType) ins.Read((int) LandingType, 12, false);
            NewAdHsReportInfo = (NewHsReportInfo) ins.Read(NewAdHsReportInfo, 13, false);
            TemplateId = ins.Read(TemplateId, 14, false);
            ElementId = ins.Read(ElementId, 15, false);
            IsZenterixReport = ins.Read(IsZenterixReport, 16, false);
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
            ous.Write(PlayAmsJson, 7);
            ous.Write(IsThirdReport, 8);
            ous.Write(AdHsReportInfo, 9);
            ous.Write(AnchorUid, 10);
            ous.Write(TraceId, 11);
            ous.Write((int) LandingType, 12);
            ous.Write(NewAdHsReportInfo, 13);
            ous.Write(TemplateId, 14);
            ous.Write(ElementId, 15);
            ous.Write(IsZenterixReport, 16);
        }
    }
}
