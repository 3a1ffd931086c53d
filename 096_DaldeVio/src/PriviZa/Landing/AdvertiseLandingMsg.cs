using Wup.Jce;
using System.Collections.Generic;
using PriviZa.Report;

namespace PriviZa.Landing
{
    /// <summary>
    /// Same landing type and show type conventions as AdvertiseTrackNotice, but with different tag
    /// numbers. Here LandingType is tag 1 and ShowType is tag 3.
    /// </summary>
    internal class AdvertiseLandingMsg : JceStruct
    {
        public string LandingUrl
        {
            get;
            set;
        } = "";


        public EAdLandingType LandingType
        {
            get;
            set;
        }

        public string AdvertiseId
        {
            get;
            set;
        } = "";


        /// <summary>
        /// Defaults to -1, which ReadFrom keeps when tag 3 is absent.
        /// </summary>
        public int ShowType
        {
            get;
            set;
        } = -1;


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


        public AdvReportInfo ReportInfo
        {
            get;
            set;
        }

        public string SlotCode
        {
            get;
            set;
        } = "";


        public string AdvUuid
        {
            get;
            set;
        } = "";


        public override void ReadFrom(JceInputStream ins)
        {
            this.LandingUrl = ins.Read(this.LandingUrl, 0, false);
            // Cast from int without a range check, so unknown values are kept as is.
            this.LandingType = (EAdLandingType)ins.Read((int)this.LandingType, 1, false);
            this.AdvertiseId = ins.Read(this.AdvertiseId, 2, false);
            this.ShowType = ins.Read(this.ShowType, 3, false);
            this.adenvReqUniqId = ins.Read(this.adenvReqUniqId, 4, false);
            this.extra = ins.Read<Dictionary<string, byte[]>>(this.extra, 5, false);
            this.ReportInfo = ins.Read<AdvReportInfo>(this.ReportInfo, 6, false);
            this.SlotCode = ins.Read(this.SlotCode, 7, false);
            this.AdvUuid = ins.Read(this.AdvUuid, 8, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(this.LandingUrl, 0, true);
            ous.Write((int)this.LandingType, 1);
            ous.Write(this.AdvertiseId, 2, true);
            ous.Write(this.ShowType, 3);
            ous.Write(this.adenvReqUniqId, 4, true);
            ous.Write(this.extra, 5);
            ous.Write(this.ReportInfo, 6);
            ous.Write(this.SlotCode, 7, true);
            ous.Write(this.AdvUuid, 8, true);
        }
    }
}
