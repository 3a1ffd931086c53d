namespace Zenterix.PropModule.Model.BarrageEasterEgg
{
    /// <summary>A banner an easter egg runs across the video.</summary>
    public class EasterEggBannerModel
    {
        public string sContent { get; set; } = "";
        public string sIconUrl { get; set; } = "";
    }

    /// <summary>What an easter egg's popup button or face picture does.</summary>
    public class EasterEggAction
    {
        public string sType { get; set; } = "";
        public string sUrl { get; set; } = "";
        public string sImg { get; set; } = "";
        public EasterEggUrlItem urlItem { get; set; }
        public EasterEggReportInfo ReportInfo { get; set; } = new EasterEggReportInfo();
    }

    public class EasterEggUrlItem
    {
        public string sType { get; set; } = "";
        public string sUrl { get; set; } = "";
    }

    public class EasterEggReportInfo
    {
        public string TypeNum { get; set; } = "";
        public string EggsId { get; set; } = "";
    }
}
