/*
 * Defines two JCE structs for opening a mini program. MiniPrograms holds under tags 0 to 12 the
 * program's id, landing URL, SDK config, ad and trace data, mini-game fields and a nested
 * NewHsReportInfo. OpenMiniPrograms wraps one MiniPrograms at tag 0 with a source, byte extras and
 * an ad space type. Each class uses the same tag for a field in ReadFrom and WriteTo.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace PriviZa.Landing
{
    /// <summary>
    /// 小程序广告信息
    /// </summary>
    public class MiniPrograms : JceStruct
    {
        public string Id { get; set; } = "";
        public string LandingUrl { get; set; } = "";
        public string SdkConf { get; set; } = "";
        public Dictionary<string, string> Extra { get; set; }
        public bool IsAd { get; set; }
        public string TraceId { get; set; } = "";
        public int TemplateId { get; set; }
        public long ElementId { get; set; }
        public string Index { get; set; } = "";
        public string MiniGameId { get; set; } = "";
        /// <summary>
        /// 小游戏中心传参
        /// </summary>
        public Dictionary<string, string> MpContext { get; set; }
        /// <summary>
        /// 小游戏用，是否需要上报广告相关信息，默认需要
        /// </summary>
        public bool NeedAdReport { get; set; } = true;
        /// <summary>
        /// Written fully qualified because the type lives in PriviZa.Report, which this file does
        /// not import.
        /// </summary>
        public PriviZa.Report.NewHsReportInfo HsReportInfo { get; set; }
        
        /// <summary>
        /// Tags 0 to 12 are read in order with the current values as fallbacks. On a fresh object a
        /// missing tag leaves NeedAdReport true and the strings empty rather than null.
        /// </summary>
        public override void ReadFrom(JceInputStream ins)
        {
            Id = ins.Read(this.Id, 0, false);
            LandingUrl = ins.Read(this.LandingUrl, 1, false);
            SdkConf = ins.Read(this.SdkConf, 2, false);
            Extra = ins.Read(this.Extra, 3, false);
            IsAd = ins.Read(this.IsAd, 4, false);
            TraceId = ins.Read(this.TraceId, 5, false);
            TemplateId = ins.Read(this.TemplateId, 6, false);
            ElementId = ins.Read(this.ElementId, 7, false);
            Index = ins.Read(this.Index, 8, false);
            MiniGameId = ins.Read(this.MiniGameId, 9, false);
            MpContext = ins.Read(this.MpContext, 10, false);
            NeedAdReport = ins.Read(this.NeedAdReport, 11, false);
            HsReportInfo = ins.Read(this.HsReportInfo, 12, false);
        }
        
        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(Id, 0);
            ous.Write(LandingUrl, 1);
            ous.Write(SdkConf, 2);
            ous.Write(Extra, 3);
            ous.Write(IsAd, 4);
            ous.Write(TraceId, 5);
            ous.Write(TemplateId, 6);
            ous.Write(ElementId, 7);
            ous.Write(Index, 8);
            ous.Write(MiniGameId, 9);
            ous.Write(MpContext, 10);
            ous.Write(NeedAdReport, 11);
            ous.Write(HsReportInfo, 12);
        }
    }

    /// <summary>
    /// The nested MiniPrograms has no initializer, so it is null until assigned or read from tag 0.
    /// </summary>
    public class OpenMiniPrograms : JceStruct
    {
        public MiniPrograms MiniProgramInfo { get; set; }
        public int Source { get; set; }
        public Dictionary<string, byte[]> Extra { get; set; }
        /// <summary>
        /// Defaults to 16, and ReadFrom passes that as the fallback, so a stream without tag 3
        /// keeps 16.
        /// </summary>
        public int AdvSpaceType { get; set; } = 16;
        
        public override void ReadFrom(JceInputStream ins)
        {
            MiniProgramInfo = ins.Read(this.MiniProgramInfo, 0, false);
            Source = ins.Read(this.Source, 1, false);
            Extra = ins.Read(this.Extra, 2, false);
            AdvSpaceType = ins.Read(this.AdvSpaceType, 3, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(MiniProgramInfo, 0);
            ous.Write(Source, 1);
            ous.Write(Extra, 2);
            ous.Write(AdvSpaceType, 3);
        }
    }
}
