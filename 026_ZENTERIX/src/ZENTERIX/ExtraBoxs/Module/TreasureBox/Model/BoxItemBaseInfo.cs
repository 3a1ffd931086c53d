using BelvaTra.UI;

namespace Zenterix.ExtraBoxs.Module.TreasureBox.Model
{
    /// <summary>
    /// 宝箱载体的基类，目前第一个宝箱和右边
    /// 直播间右边宝箱
    /// </summary>
    public class BoxItemBaseInfo : ViewModelBase
    {
        /// <summary>
        /// 宝箱任务ID
        /// </summary>
        private int _taskId;
        /// <summary>
        /// 宝箱状态
        /// </summary>
        private int _taskState = -1;
        /// <summary>
        /// Empty string rather than null, so bindings see a value before the server fills it in.
        /// </summary>
        private string _trBoxUrl = "";


        public int TaskId
        {
            get => _taskId;
            // Set raises change notification only through the base class; TaskId starts at 0 until
            // assigned.
            set => Set(nameof(TaskId), ref _taskId, value);
        }

        /// <summary>
        /// -1未开始
        ///  0等待展示,
        ///  1已领取(展示奖励),
        ///  2未领取(展示领取),
        ///  3未抽中(便便)
        /// </summary>
        public int TaskState
        {
            // Starts at -1 (not started), which the converters treat as the pre-claim state.
            get => _taskState;
            set => Set(nameof(TaskState), ref _taskState, value);
        }

        /// <summary>
        /// 宝箱跳转URL
        /// </summary>
        public string TrBoxUrl
        {
            get => _trBoxUrl;
            set => Set(nameof(TrBoxUrl), ref _trBoxUrl, value);
        }
    }
}
