/*
 * Bindable state for the top-right box item: its task state, task id and whether the ad title
 * shows. Each setter hands the change to the base class's Set with the property name.
 */
using BelvaTra.UI;

namespace Zenterix.ExtraBoxs.Module.TreasureBox.ViewModel
{
    public class TopRightBoxItemInfo : ViewModelBase
    {
        /// <summary>
        /// The values are -1, 0 and 2, with no member for 1. A new item starts in E_CUSTOMBOX_WAIT
        /// until a state is assigned.
        /// </summary>
        public enum BoxTaskState
        {
            E_CUSTOMBOX_WAIT = -1,  //业务未返回
            E_CUSTOMBOX_FINISH = 0, //领取
            E_CUSTOMBOX_RECEIVED = 2,  //领取结束
        }

        private BoxTaskState _taskState = BoxTaskState.E_CUSTOMBOX_WAIT;
        public BoxTaskState TaskState
        {
            get { return _taskState; }
            set { Set(nameof(TaskState), ref _taskState, value); }
        }

        private string _taskId = "";
        public string TaskId
        {
            get { return _taskId; }
            set { Set(nameof(TaskId), ref _taskId, value); }
        }

        private bool _bShowAdTitle;
        public bool BShowAdTitle
        {
            get => _bShowAdTitle;
            set => Set(nameof(BShowAdTitle), ref _bShowAdTitle, value);
        }
    }
}
