/*
 * Bindable state for one treasure box item: task ID, animation path, task state, award type and
 * count, and two timer values. Each setter passes its property name to MvvmLight's Set, so a
 * change notification is raised only when the new value differs from the old one.
 */
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight;

namespace Zenterix.WatchFrame.TreasureBox.ViewModel
{
    public class TreasureBoxItemInfo : ViewModelBase
    {
        private uint _taskId = 0;

        //任务ID
        public uint TaskId 
        {
            get { return _taskId; }
            set { Set("TaskId", ref _taskId, value); }
        }

        private string _animPath = "";
        public string AnimPath
        {
            get { return _animPath; }
            set { Set("AnimPath", ref _animPath, value); }
        }

        //任务状态
        public enum TreasureTaskState
        {
            /// <summary>
            /// Each member has an explicit number, so reordering the members does not change their
            /// values.
            /// </summary>
            TASK_STATE_UNCOMPLETE_WAIT = 0,
            TASK_STATE_COMPLETE_UNAWARD = 1,
            TASK_STATE_COMPLETE_AWARDED = 2,
        };

        private TreasureTaskState _taskState = TreasureTaskState.TASK_STATE_UNCOMPLETE_WAIT;

        public TreasureTaskState TaskState
        {
            get { return _taskState; }
            set { Set("TaskState", ref _taskState, value); }
        }

        //奖励物品类型
        private int _awardType = 0;
        public int AwardType
        {
            get { return _awardType; }
            set { Set("AwardType", ref _awardType, value); }
        }

        //奖励物品数量
        private int _awardCount = 0;
        public int AwardCount
        {
            get { return _awardCount; }
            set { Set("AwardCount", ref _awardCount, value); }
        }

        //发放倒计时时间
        private uint _awardTime = 180000;
        /// <summary>
        /// Defaults to 180000, while CountTime defaults to 0. Nothing in this class counts either
        /// value down or links one to the other.
        /// </summary>
        public uint AwardTime
        {
            get { return _awardTime; }
            set { Set("AwardTime", ref _awardTime, value); }
        }

        //倒计时时间
        private uint _countTime = 0;
        public uint CountTime
        {
            get { return _countTime; }
            set { Set("CountTime", ref _countTime, value); }
        }
    }
}
