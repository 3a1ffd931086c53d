/*
 * Holds shared view-model state for activity buttons: how many fit on the panel, the toolbar width
 * last recorded, hover and focus flags for the More button and its window, and the button list.
 * Instance() creates one object lazily under a lock. Each property setter calls ViewModelBase.Set
 * with its own name as a string.
 */
using System.Collections.ObjectModel;
using BelvaTra.UILibrary.Helper;

namespace Zenterix.RoomExtra.ViewModel
{
    class ActivityBtnsMgrModel : ViewModelBase
    {

        static ActivityBtnsMgrModel _instance = null;
        static object LockInstance = new object();
        private int _oldToolBarWidth;
        private bool _bBtnMoreHover;
        private bool _bMoreBtnWinHover;
        private bool _bMoreBtnWinFocus;

        /// <summary>
        /// Public and mutable; the instance field below copies it only when the object is built, so
        /// later changes here do not reach an existing instance.
        /// </summary>
        public static int kCanShowedBtnMaxCount = 5;       //活动按钮在面板上最大展示数量
        private int _canShowedBtnMaxCount = kCanShowedBtnMaxCount;

        internal ActivityBtnsMgrModel()
        {
        }

        internal static ActivityBtnsMgrModel Instance()
        {
            // Checked outside the lock to skip locking once the object exists, and again inside so
            // that two threads racing past the first check still build only one instance.
            if (_instance == null)
            {
                lock (LockInstance)
                {
                    if (_instance == null)
                    {
                        _instance = new ActivityBtnsMgrModel();
                    }
                }
            }
            return _instance;
        }

        /// <summary>
        /// 当前面板上能展示的按钮的最大数量
        /// </summary>
        public int canShowedBtnMaxCount
        {
            get 
            {
                return _canShowedBtnMaxCount;
            }
            set
            {
                Set("canShowedBtnMaxCount", ref _canShowedBtnMaxCount, value);
            }
        }

        /// <summary>
        /// webview中上一次点击活动按钮时的工具栏宽度，如果重新改变的话会刷新活动按钮
        /// </summary>
        public int oldToolBarWidth
        {
            get
            {
                return _oldToolBarWidth;
            }
            set
            {
                Set("oldToolBarWidth", ref _oldToolBarWidth, value);
            }
        }

        public bool bBtnMoreHover
        {
            get
            {
                return _bBtnMoreHover;
            }
            set
            {
                Set("bBtnMoreHover", ref _bBtnMoreHover, value);
            }
        }

        public bool bMoreBtnWinHover
        {
            get
            {
                return _bMoreBtnWinHover;
            }
            set
            {
                Set("bMoreBtnWinHover", ref _bMoreBtnWinHover, value);
            }
        }

        public bool bMoreBtnWinFocus
        {
            get
            {
                return _bMoreBtnWinFocus;
            }
            set
            {
                Set("bMoreBtnWinFocus", ref _bMoreBtnWinFocus, value);
            }
        }

        /// <summary>
        /// A plain auto-property: replacing the collection raises no change notification, so
        /// bindings follow only additions and removals on the existing collection.
        /// </summary>
        public ObservableCollection<ActivityButtonData> vActivityButtonList { get; set; } = new ObservableCollection<ActivityButtonData>();
    }
}
