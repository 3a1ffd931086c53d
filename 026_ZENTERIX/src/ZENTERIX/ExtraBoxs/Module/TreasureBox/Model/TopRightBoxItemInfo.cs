namespace Zenterix.ExtraBoxs.Module.TreasureBox.Model
{
    /// <summary>
    /// 直播间右侧宝箱
    /// </summary>
    public class TopRightBoxItemInfo : BoxItemBaseInfo
    {
        /// <summary>
        /// 任务ID （String）
        /// </summary>
        private string _sTaskId = "";
        /// <summary>
        /// 是否显示广告说明
        /// </summary>
        private bool _bShowAdTitle;
        /// <summary>
        /// 宝箱广告角标
        /// </summary>
        private string _markIconUrl = "";
        /// <summary>
        /// 宝箱领取完成后跳转URL
        /// </summary>
        private string _trBoxFinishUrl = "";

        /// <summary>
        /// 任务ID （String）
        /// </summary>
        public string STaskId
        {
            // Kept beside the base int TaskId; nothing here keeps the two in step.
            get => _sTaskId;
            set => Set(nameof(STaskId), ref _sTaskId, value);
        }

        /// <summary>
        /// 是否显示广告说明
        /// </summary>
        public bool BShowAdTitle
        {
            // False by default, so the ad note stays hidden unless the server turns it on.
            get => _bShowAdTitle;
            set => Set(nameof(BShowAdTitle), ref _bShowAdTitle, value);
        }

        /// <summary>
        /// 宝箱广告角标
        /// </summary>
        public string MarkIconUrl
        {
            // Starts empty rather than null so image bindings have a value before data arrives.
            get => _markIconUrl;
            set => Set(nameof(MarkIconUrl), ref _markIconUrl, value);
        }

        /// <summary>
        /// 宝箱领取完成后跳转URL
        /// </summary>
        public string TrBoxFinishUrl
        {
            // Separate from the base TrBoxUrl; this one is meant for after the reward is claimed.
            get => _trBoxFinishUrl;
            set => Set(nameof(TrBoxFinishUrl), ref _trBoxFinishUrl, value);
        }
    }
}
