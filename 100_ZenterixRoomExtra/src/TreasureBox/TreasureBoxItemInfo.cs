/*
 * Holds the bindable state of one treasure box task: its id, animation path, state, award type and
 * count, and two time values. Each setter passes a property expression and its backing field to
 * the base class Set.
 */
using System.Timers;
using BelvaTra.UILibrary.Helper;


namespace Zenterix.RoomExtra.TreasureBox
{
    /// <summary>
    /// 任务存储数据
    /// </summary>
    public class TreasureBoxItemInfo : ViewModelBase
    {

        /// <summary>
        /// 任务状态
        /// </summary>
        public enum TreasureTaskState : int
        {

            TASK_STATE_UNCOMPLETE_WAIT = 0,         // 未完成
            TASK_STATE_COMPLETE_UNAWARD = 1,        // 完成未领取
            TASK_STATE_COMPLETE_AWARDED = 2,        // 完成已领取
            /// <summary>
            /// INIT has value 3 and comes after the completed states, so the numeric order does not
            /// follow the order of task progress.
            /// </summary>
            TASK_STATE_INIT = 3,
        }

        /// <summary>
        /// 任务ID
        /// </summary>
        private uint _taskId = 0;
        public uint TaskId
        {
            get { return _taskId; }
            set { Set(() => TaskId, ref _taskId, value); }
        }
        /// <summary>
        /// 动画地址
        /// </summary>
        private string _animPath = "";
        public string AnimPath
        {
           get { return _animPath; }
            set { Set(() => AnimPath, ref _animPath, value); }
        }
        /// <summary>
        /// 任务状态
        /// </summary>
        private TreasureTaskState _taskState = 0;
        public TreasureTaskState TaskState
        {
            get { return _taskState; }
            set { Set(() => TaskState, ref _taskState, value); }
        }
        /// <summary>
        /// 任务奖励类型
        /// </summary>
        private int _awardType = 0;
        public int AwardType
        {
            get { return _awardType; }
            set { Set(() => AwardType, ref _awardType, value); }
        }
        /// <summary>
        /// 任务奖励数量
        /// </summary>
        private int _awardCount = 0;
        public int AwardCount
        {
            get { return _awardCount; }
            set { Set(() => AwardCount, ref _awardCount, value); }
        }
        /// <summary>
        /// 开宝箱时间
        /// </summary>
        private uint _awardTime = 180000;
        public uint AwardTime
        {
            get { return _awardTime; }
            set { Set(() => AwardTime, ref _awardTime, value); }
        }
        /// <summary>
        /// 开宝箱时间
        /// </summary>
        private uint _countTime = 0;
        public uint CountTime
        {
            get { return _countTime; }
            set { Set(() => CountTime, ref _countTime, value); }
        }
    }
}
