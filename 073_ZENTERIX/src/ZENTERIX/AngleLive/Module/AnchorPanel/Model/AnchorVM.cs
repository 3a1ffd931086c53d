/*
 * Holds one anchor's display data and multi-view state for binding. The name, avatar and flag
 * properties go through Set with their property names, while lUid and iVideoIndex are plain
 * auto-properties. The copy constructor copies every field and is used to snapshot and restore the
 * list around editing.
 */
using BelvaTra.UI;

namespace Zenterix.AngleLive.Module.AnchorPanel.Model
{
    public class AnchorVM : ViewModelBase
    {
        public string sAvatar
        {
            get { return _sAvatar; }
            set { Set("sAvatar", ref _sAvatar, value); }
        }

        public string sNick
        {
            get { return _sNick; }
            set { Set("sNick", ref _sNick, value); }
        }

        public bool bSelected
        {
            get { return _bSelected; }
            set { Set("bSelected", ref _bSelected, value); }
        }

        public bool bMainView
        {
            get { return _bMainView; }
            set { Set("bMainView", ref _bMainView, value); }
        }

        public bool bEditing
        {
            get { return _bEditing; }
            set { Set("bEditing", ref _bEditing, value); }
        }

        public long lUid
        {
            get;
            set;
        }

        /// <summary>
        /// 0 means not playing, 1 the main view, and 2 or 3 a small window. As a plain property,
        /// its setter raises no notification.
        /// </summary>
        public int iVideoIndex
        {
            get;
            set;
        }

        string _sAvatar = "";
        string _sNick = "";
        bool _bSelected = false;     //是否已在多窗口播放中
        bool _bMainView = false;     //是否在主画面播放中
        bool _bEditing = false;      //是否正处于编辑模式

        public AnchorVM()
        {
        }

        /// <summary>
        /// A null argument leaves all fields at their defaults.
        /// </summary>
        public AnchorVM(AnchorVM vm)
        {
            if (vm != null)
            {
                sAvatar = vm.sAvatar;
                sNick = vm.sNick;
                bSelected = vm.bSelected;
                bMainView = vm.bMainView;
                bEditing = vm.bEditing;
                lUid = vm.lUid;
                iVideoIndex = vm.iVideoIndex;
            }
        }
    }
}
