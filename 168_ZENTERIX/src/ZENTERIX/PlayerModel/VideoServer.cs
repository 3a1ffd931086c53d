/*
 * Holds one shared instance that lazily creates the horizontal player's view controls and docks
 * them into grids the caller supplies, reusing the same control on every later call. Live, replay
 * and stop requests are passed on to PlayerVM.Vm, and the visibility helpers act on the cached
 * controls, doing nothing before those exist.
 */
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using Zenterix.MsgBus;
using Zenterix.MsgBus.Model;
using Zenterix.PlayerModel.ViewModel;
using BelvaTra.UILibrary.Helper;
using ZENTERIX;
using QuaneRex;
using DrawingRectangle = System.Drawing.Rectangle;


namespace Zenterix.PlayerModel
{
    public class VideoServer
    {
        /// <summary>
        /// Created eagerly; the private constructor keeps VServer the only instance.
        /// </summary>
        private static VideoServer videoServer = new VideoServer();
        public static VideoServer VServer
        {
            get { return videoServer; }
        }
        private VideoServer() { }

        #region 横版播放器
        private VideoControl _videoControl;
        private VToolBar _vToolBar;
        private ReplayLayout _replayLayout;
        private VideoChangeLineTip _vTip;
        private MiniWindowTopBar _miniWndTopBar;

        #region 直播相关
        public void DoLiveStream(int iLiving, BeginLiveNotice tNotice, StreamSettingNotice tStreamSetting)
        {
            // A missing notice or missing settings means nothing is changed, not even bLiving.
            if (tNotice == null || tStreamSetting == null)
            {
                return;
            }

            // Any nonzero iLiving counts as live and is passed on with the notice; 0 switches to
            // replay handling.
            PlayerVM.Vm.bLiving = (iLiving != 0);
            if (PlayerVM.Vm.bLiving)
            {
                PlayerVM.Vm.HandleLiveStream(iLiving, tNotice, tStreamSetting);
            }
            else
            {
                PlayerVM.Vm.HandleReplay(tNotice);
            }

        }

        public void DoStop()
        {
            PlayerVM.Vm.NoticeStop();
        }

        //android 点击全屏(外部回调触发进入全屏业务--锁定平台)
        public void DoFullPlayer()
        {
            // Triggers full screen the same way a toolbar click does, and does nothing if the
            // toolbar was never created.
            _vToolBar?.OnClickFull(null, null);
        }
        #endregion

        public void CreateVideo(Grid gr)
        {
            // The control is built once and then placed into whichever grid is passed, through
            // ViewMgr.GoInstanceView.
            if (_videoControl == null)
            {
                _videoControl = new VideoControl();
            }
            ViewMgr.GoInstanceView(gr, _videoControl);
        }

        public VToolBar CreateVToolBar(Grid gr)
        {
            if (_vToolBar == null)
            {
                _vToolBar = new VToolBar();
            }
            ViewMgr.GoInstanceView(gr, _vToolBar);
            return _vToolBar;
        }

        public ReplayLayout CreateReplayLayout(Grid gr)
        {
            if (_replayLayout == null)
            {
                _replayLayout = new ReplayLayout();
            }
            ViewMgr.GoInstanceView(gr, _replayLayout);
            return _replayLayout;
        }

        //自动布局-隐藏支持的速度栏
        public void SetPropertyCollapseBarVisible(bool bShow)
        {
            try
            {
                // Calls made before CreateVToolBar are ignored.
                if (_vToolBar == null)
                {
                    return;
                }
                if (bShow)
                {
                    _vToolBar.gdPropertyCollapseBar.Visibility = Visibility.Visible;
                }
                else
                {
                    _vToolBar.gdPropertyCollapseBar.Visibility = Visibility.Collapsed;
                }
            }
            catch { }
        }

        public void CreateVChangeLineTip(Grid gr)
        {
            if (_vTip == null)
            {
                _vTip = new VideoChangeLineTip();
            }
            ViewMgr.GoInstanceView(gr, _vTip);
        }

        public MiniWindowTopBar CreateMiniWindowTopBar(Grid gr)
        {
            try
            {
                if (_miniWndTopBar == null)
                {
                    _miniWndTopBar = new MiniWindowTopBar();

                    // The top-most preference is read only when the bar is first built. Errors are
                    // swallowed: null is returned if construction failed, and if reading the
                    // setting failed the flag stays unset with no retry, since the bar then
                    // already exists.
                    MiniWinSetting _sett = CenterInfo.Instance.WatchRoomInfo.GetMiniWinSetting();
                    PlayerVM.Vm.bMiniWndTopMost = _sett.iTopMost > 0;
                }
                ViewMgr.GoInstanceView(gr, _miniWndTopBar);
            }
            catch { }

            return _miniWndTopBar;
        }

        public void SetMiniWindowTopBarVisible(bool bVisible)
        {
            try
            {
                // Ignored until CreateMiniWindowTopBar has built the bar.
                if (_miniWndTopBar == null)
                {
                    return;
                }

                if (bVisible)
                {
                    _miniWndTopBar.gdRoot.Visibility = Visibility.Visible;
                }
                else
                {
                    _miniWndTopBar.gdRoot.Visibility = Visibility.Collapsed;
                }
            }
            catch { }
        }




        /// <summary>
        /// 切换是否显示回播
        /// </summary>
        /// <returns></returns>
        public bool CanReplay()
        {
            // Reads the view model's flag directly; nothing is cached here.
            return PlayerVM.Vm.bCanReplay;
        }




        #endregion


    }
}
