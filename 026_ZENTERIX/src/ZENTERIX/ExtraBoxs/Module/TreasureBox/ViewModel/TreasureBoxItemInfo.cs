/*
 * Bindable state of one treasure box task: its ID, progress state, award type and count, award
 * interval, and elapsed count time. Every setter passes through the base class Set together with
 * the property name.
 */
using BelvaTra.UI;

namespace Zenterix.ExtraBoxs.Module.TreasureBox.ViewModel
{
    public class TreasureBoxItemInfo : ViewModelBase
    {
        private uint _taskId;
        /// <summary>
        /// 任务ID
        /// </summary>
        public uint TaskId
        {
            get
            {
                return _taskId;
            }
            set
            {
                // This passes a string literal, unlike the other setters, which use nameof;
                // renaming the property will not update this name.
                Set("TaskId", ref _taskId, value);
            }
        }

        private TreasureTaskState _taskState;
        /// <summary>
        /// 任务状态
        /// </summary>
        public TreasureTaskState TaskState
        {
            get { return _taskState; }
            set
            {
                Set(nameof(TaskState), ref _taskState, value);
            }
        }

        private int _awardType = 0;
        /// <summary>
        /// 奖励类型
        /// </summary>
        public int AwardType
        {
            get { return _awardType; }
            set { Set(nameof(AwardType), ref _awardType, value); }
        }

        private int _awardCount = 0;
        /// <summary>
        /// 奖励数量
        /// </summary>
        public int AwardCount
        {
            get { return _awardCount; }
            set { Set(nameof(AwardCount), ref _awardCount, value); }
        }

        /// <summary>
        /// The default of 180 * 1000 is 180000 ms, which is three minutes per award.
        /// </summary>
        private uint _awardTime = 180 * 1000;
        /// <summary>
        /// 单次奖励时间（ms）
        /// </summary>
        public uint AwardTime
        {
            get { return _awardTime; }
            set { Set(nameof(AwardTime), ref _awardTime, value); }
        }

        /// <summary>
        /// Measured in milliseconds like AwardTime; being uint, it starts at 0 and cannot go
        /// negative.
        /// </summary>
        private uint _countTime;
        /// <summary>
        /// 统计计时（ms）
        /// </summary>
        public uint CountTime
        {
            get
            { return _countTime; }
            set
            { Set(nameof(CountTime), ref _countTime, value); }
        }

        /// <summary>
        /// Values run 0, 1, 2 in listed order. Since 0 is also the default of _taskState, a new
        /// item starts in the waiting state.
        /// </summary>
        public enum TreasureTaskState
        {
            TASK_STATE_UNCOMPLETE_WAIT = 0,//任务进行中，但时间未到
            TASK_STATE_COMPLETE_UNAWARD,//时间到了，任务已完成，奖励未领取
            TASK_STATE_COMPLETE_AWARDED//任务完成，奖励已领取
        }
    }
}
