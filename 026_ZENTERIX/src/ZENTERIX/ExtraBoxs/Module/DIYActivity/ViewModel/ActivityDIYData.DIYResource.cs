namespace Zenterix.ExtraBoxs.Module.DIYActivity.ViewModel
{
    public partial class ActivityDIYData
    {
        /// <summary>
        /// The activity's downloaded skin package (colours and pictures of its ranking), which the
        /// ranking window sets once DownloadDIYConfig has parsed it.
        /// </summary>
        public RankingViewDIYResourceData tDIYResourceData { get; set; }
    }
}
