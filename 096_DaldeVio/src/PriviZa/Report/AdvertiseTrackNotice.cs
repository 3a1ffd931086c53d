using Wup.Jce;
using System.Collections.Generic;

namespace PriviZa.Report
{
    /// <summary>
    /// Track notice with 26 tagged fields, numbered 0 to 25. ReadFrom and WriteTo list them in tag
    /// order, starting with TrackType at tag 0, even though the properties are declared in a
    /// different order.
    /// </summary>
    public class AdvertiseTrackNotice : JceStruct
    {
        /// <summary>
        /// Defaults to -1. A message that omits tag 1 leaves ShowType at -1 rather than 0, so 0 can
        /// be told apart from absent.
        /// </summary>
        public int ShowType
        {
            get;
            set;
        } = -1;


        public string LandingUrl
        {
            get;
            set;
        } = "";


        public int TrackType
        {
            get;
            set;
        }

        public int VideoTrackType
        {
            get;
            set;
        }

        public string Id
        {
            get;
            set;
        } = "";


        public PlayInfo AdPlayInfo
        {
            get;
            set;
        }

        public bool CloseNeedEnv
        {
            get;
            set;
        }

        public string PlayAmsJson
        {
            get;
            set;
        } = "";


        /// <summary>
        /// IsThirdReport, IsZenterixReport and IsHaiSeeReport default to true, so a sparse message
        /// reads them as true, not false.
        /// </summary>
        public bool IsThirdReport
        {
            get;
            set;
        } = true;


        public AdvReportInfo ReportInfo
        {
            get;
            set;
        }

        public string AnchorUid
        {
            get;
            set;
        } = "";


        public string TraceId
        {
            get;
            set;
        } = "";


        public EAdLandingType LandingType
        {
            get;
            set;
        }

        public NewHsReportInfo NewAdHsReportInfo
        {
            get;
            set;
        }

        public int TemplateId
        {
            get;
            set;
        }

        public long ElementId
        {
            get;
            set;
        }

        public bool IsZenterixReport
        {
            get;
            set;
        } = true;


        /// <summary>
        /// FunnelTrackInfo and extra are created up front, so they are non-null after construction.
        /// A read of an absent tag keeps that instance.
        /// </summary>
        public FunnelTrack FunnelTrackInfo
        {
            get;
            set;
        } = new FunnelTrack();


        public int slotCnt
        {
            get;
            set;
        }

        public string slotCode
        {
            get;
            set;
        } = "";


        public string adenvReqUniqId
        {
            get;
            set;
        } = "";


        public Dictionary<string, byte[]> extra
        {
            get;
            set;
        } = new Dictionary<string, byte[]>();


        public bool IsHaiSeeReport
        {
            get;
            set;
        } = true;


        public bool IsPersonalReport
        {
            get;
            set;
        }

        public int FeedbackAction
        {
            get;
            set;
        }

        public string AdvUuid
        {
            get;
            set;
        } = "";


        /// <summary>
        /// Absent tags keep whatever value the property already had, which includes earlier reads
        /// if the same object is reused.
        /// </summary>
        public override void ReadFrom(JceInputStream ins)
        {
            this.TrackType = ins.Read(this.TrackType, 0, false);
            this.ShowType = ins.Read(this.ShowType, 1, false);
            this.LandingUrl = ins.Read(this.LandingUrl, 2, false);
            this.VideoTrackType = ins.Read(this.VideoTrackType, 3, false);
            this.Id = ins.Read(this.Id, 4, false);
            this.AdPlayInfo = ins.Read<PlayInfo>(this.AdPlayInfo, 5, false);
            this.CloseNeedEnv = ins.Read(this.CloseNeedEnv, 6, false);
            this.PlayAmsJson = ins.Read(this.PlayAmsJson, 7, false);
            this.IsThirdReport = ins.Read(this.IsThirdReport, 8, false);
            this.ReportInfo = ins.Read<AdvReportInfo>(this.ReportInfo, 9, false);
            this.AnchorUid = ins.Read(this.AnchorUid, 10, false);
            this.TraceId = ins.Read(this.TraceId, 11, false);
            // The enum travels as an int. Any int read back is cast without range checking, so
            // values outside EAdLandingType still end up in the property.
            this.LandingType = (EAdLandingType)ins.Read((int)this.LandingType, 12, false);
            this.NewAdHsReportInfo = ins.Read<NewHsReportInfo>(this.NewAdHsReportInfo, 13, false);
            this.TemplateId = ins.Read(this.TemplateId, 14, false);
            this.ElementId = ins.Read(this.ElementId, 15, false);
            this.IsZenterixReport = ins.Read(this.IsZenterixReport, 16, false);
            this.FunnelTrackInfo = ins.Read<FunnelTrack>(this.FunnelTrackInfo, 17, false);
            this.slotCnt = ins.Read(this.slotCnt, 18, false);
            this.slotCode = ins.Read(this.slotCode, 19, false);
            this.adenvReqUniqId = ins.Read(this.adenvReqUniqId, 20, false);
            // The byte arrays are kept opaque here, and their contents are not interpreted by this
            // type.
            this.extra = ins.Read<Dictionary<string, byte[]>>(this.extra, 21, false);
            this.IsHaiSeeReport = ins.Read(this.IsHaiSeeReport, 22, false);
            this.IsPersonalReport = ins.Read(this.IsPersonalReport, 23, false);
            this.FeedbackAction = ins.Read(this.FeedbackAction, 24, false);
            this.AdvUuid = ins.Read(this.AdvUuid, 25, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(this.TrackType, 0);
            ous.Write(this.ShowType, 1);
            ous.Write(this.LandingUrl, 2, true);
            ous.Write(this.VideoTrackType, 3);
            ous.Write(this.Id, 4, true);
            ous.Write(this.AdPlayInfo, 5);
            ous.Write(this.CloseNeedEnv, 6);
            ous.Write(this.PlayAmsJson, 7, true);
            ous.Write(this.IsThirdReport, 8);
            // ReportInfo, AdPlayInfo and NewAdHsReportInfo have no initializer and may be null
            // when written.
            ous.Write(this.ReportInfo, 9);
            ous.Write(this.AnchorUid, 10, true);
            ous.Write(this.TraceId, 11, true);
            ous.Write((int)this.LandingType, 12);
            ous.Write(this.NewAdHsReportInfo, 13);
            ous.Write(this.TemplateId, 14);
            ous.Write(this.ElementId, 15);
            ous.Write(this.IsZenterixReport, 16);
            ous.Write(this.FunnelTrackInfo, 17);
            ous.Write(this.slotCnt, 18);
            ous.Write(this.slotCode, 19, true);
            ous.Write(this.adenvReqUniqId, 20, true);
            ous.Write(this.extra, 21);
            ous.Write(this.IsHaiSeeReport, 22);
            ous.Write(this.IsPersonalReport, 23);
            ous.Write(this.FeedbackAction, 24);
            ous.Write(this.AdvUuid, 25, true);
        }
    }
}
