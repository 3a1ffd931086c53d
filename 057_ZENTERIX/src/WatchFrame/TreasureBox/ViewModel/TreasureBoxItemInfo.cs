/*
 * Holds one treasure box task's data as bindable properties for an MVVM Light view. Each setter
 * goes through the Set helper, which stores the value in its backing field and raises
 * PropertyChanged so bound views refresh. No property checks or derives anything, so callers own
 * every value. The nested enum lists the three task states.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Zenterix.Utility;
using Zenterix.MessageBus;
using System.Windows.Threading;

namespace Zenterix.WatchFrame.TreasureBox.ViewModel
{
    /// <summary>
    /// 任务项的状态
    /// </summary>
    public class TreasureBoxItemInfo:ViewModelBase
    {
        #region		Private	Variables	Sections

        /// <summary>
        /// 任务Id
        /// </summary>
        private uint _taskId = 0;

        /// <summary>
        /// 任务动画地址
        /// </summary>
        private string _animPath = "";
     
        /// <summary>
        /// 任务状态
        /// </summary>
        private TreasureTaskState _taskState = TreasureTaskState.TASK_STATE_UNCOMPLETE_WAIT;

        /// <summary>
        /// 奖励类型
        /// </summary>
        private int _awardType = 0;

        /// <summary>
        /// 奖励数量
        /// </summary>
        private int _awardCount = 0;

        /// <summary>
        /// 奖励时间（总时间）
        /// </summary>
        private uint _awardTime = 180000;

        /// <summary>
        /// 间隔时间（当前时间点）
        /// </summary>
        private uint _countTime = 0;

        #endregion	//Private Variables Sections

        #region		Public and Protected Members
        /// <summary>
        /// 任务Id
        /// </summary>
        public uint TaskId
        {
            get
            {
                return this._taskId;
            }
            set
            {
                // The name string passed to Set must match the property name exactly, or bindings
                // on this property would not see the change; Set raises nothing when the new value
                // equals the stored one.
                Set<uint>("TaskId", ref _taskId, value);
            }
        }

        /// <summary>
        /// 任务动画地址
        /// </summary>
        public string AnimPath
        {
            get
            {
                return _animPath;
            }
            set
            {
                Set<string>("AnimPath", ref _animPath, value);
            }
        }
        /// <summary>
        /// 任务状态
        /// </summary>
        public TreasureTaskState TaskState
        {
            get
            {
                return _taskState;
            }
            set
            {
                // A new task starts in TASK_STATE_UNCOMPLETE_WAIT from the field initializer; this
                // setter accepts any enum value, so moving through the states in order is left to
                // callers.
                Set<TreasureTaskState>("TaskState", ref _taskState, value);
            }
        }

        /// <summary>
        /// 奖励类型
        /// </summary>
        public int AwardType
        {
            get
            {
                return this._awardType;
            }
            set
            {
                Set<int>("AwardType", ref _awardType, value);
            }
        }

        /// <summary>
        /// 奖励数量
        /// </summary>
        public int AwardCount
        {
            get
            {
                return this._awardCount;
            }
            set
            {
                Set<int>("AwardCount", ref _awardCount, value);
            }
        }

        /// <summary>
        /// 完成任务的时间
        /// </summary>
        public uint AwardTime
        {
            // Reads 180000 until a caller assigns another total; nothing here compares it with
            // CountTime.
            get { return _awardTime; }
            set { Set<uint>("AwardTime", ref _awardTime, value); }

        }

        /// <summary>
        /// 间隔时间（当前时间点）
        /// </summary>
        public uint CountTime
        {
            get
            {
                return this._countTime;
            }
            set
            {
                // Assigning an unchanged value raises no notification, so views bound here refresh
                // only when the count really changes.
                Set<uint>("CountTime", ref _countTime, value);
            }
        }
        #endregion	//Public and Protected Members

        /// <summary>
        /// The values 0, 1 and 2 are set explicitly, so an integer cast to this enum maps to a
        /// state by its number.
        /// </summary>
        public enum TreasureTaskState
        {
            TASK_STATE_UNCOMPLETE_WAIT = 0,                    // 任务未完成 
            TASK_STATE_COMPLETE_UNAWARD = 1,                 // 任务完成,尚未领取奖励
            /// <summary>
            /// Final state in the order shown; its comment says the view keeps showing it after the
            /// award is given.
            /// </summary>
            TASK_STATE_COMPLETE_AWARDED = 2,                 // 任务已经发放了奖励，以后界面都显示这个状态
        }
    }
}
