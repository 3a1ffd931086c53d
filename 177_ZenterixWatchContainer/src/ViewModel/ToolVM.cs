/*
 * Keeps the state shared by the tool window in one process-wide instance. ToolWindow uses it as
 * its DataContext and also reads and writes it directly, so toolbar visibility, the effect-filter
 * setting and the fitted video size stay the same for bindings and code-behind. Each property
 * notifies through MvvmLight's Set. The barrage command sends a clicked tip either to a login
 * prompt or to the tip's own callback.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Zenterix.MessageBus.CmdRoomMgr;
using static Zenterix.MessageBus.NetImpl;
using Zenterix.MessageBus.Login;
using Zenterix.MessageBus.CmdLogin;
using Zenterix.LiveInfoContainer.ViewModel;
using Zenterix.MessageBus;

namespace Zenterix.WatchContainer.ViewModel
{
    class ToolVM : ViewModelBase
    {
        #region 单例模式
        /// <summary>
        /// Double-checked locking: the outer test skips the lock once the instance exists, and the
        /// inner test stops two threads that both saw null from each creating an instance.
        /// </summary>
        public static ToolVM Instance()
        {
            if (null == _instance)
            {
                lock (LockInstance)
                {
                    if (null == _instance)
                    {
                        _instance = new ToolVM();
                    }
                }
            }
            return _instance;
        }
        private static ToolVM _instance = null;
        private static object LockInstance = new object();
        #endregion

        #region 属性
        /// <summary>
        /// 浮动工具条是否显示
        /// </summary>
        private bool _bVideoToolVisible = false;
        public bool bVideoToolVisible
        {
            get
            {
                return _bVideoToolVisible;
            }
            set
            {
                Set<bool>("bVideoToolVisible", ref _bVideoToolVisible, value);
            }
        }
        /// <summary>
        /// 是否基本显示
        /// </summary>
        private bool _bFilterVideoEffect = true;
        /// <summary>
        /// Starts as true until ToolWindow.OnLoaded copies the setting from CenterInfo.
        /// </summary>
        public bool bFilterVideoEffect
        {
            get
            {
                return _bFilterVideoEffect;
            }
            set
            {
                Set<bool>("bFilterVideoEffect", ref _bFilterVideoEffect, value);
            }
        }

        /// <summary>
        /// 是否底部有推荐主播
        /// </summary>
        private bool _bHasRecommend = false;
        public bool bHasRecommend
        {
            get
            {
                return _bHasRecommend;
            }
            set
            {
                Set<bool>("bHasRecommend", ref _bHasRecommend, value);
            }
        }

        /// <summary>
        /// 视频窗体宽度
        /// </summary>
        private double _iVideoWinWidth;
        /// <summary>
        /// Written by ToolWindow.Window_SizeChanged with the 16:9 fit of the window; width and
        /// height both stay 0 until the first size change.
        /// </summary>
        public double iVideoWinWidth
        {
            get
            {
                return _iVideoWinWidth;
            }
            set
            {
                Set<double>("iVideoWinWidth", ref _iVideoWinWidth, value);
            }
        }

        /// <summary>
        /// 视频窗体高度
        /// </summary>
        private double _iVideoWinHeight;
        public double iVideoWinHeight
        {
            get
            {
                return _iVideoWinHeight;
            }
            set
            {
                Set<double>("iVideoWinHeight", ref _iVideoWinHeight, value);
            }
        }

        
        #endregion

        #region 绑定命令

        /// <summary>
        /// 弹幕命令
        /// </summary>
        private RelayCommand<object> _barrageCmd = null;
        public RelayCommand<object> BarrageCmd
        {
            get
            {
                // The command is created on first read and cached, so later reads return the same
                // instance.
                if (_barrageCmd == null)
                {
                    _barrageCmd = new RelayCommand<object>(
                        (obj) =>
                        {
                            #region 右键回调
                            LoginProxy loginProxy = Impl.loginProxy;
                            // With no login proxy or no login arguments, the command does nothing.
                            if (loginProxy == null || loginProxy.LoginArgs == null)
                                return;

                            // A non-positive lUid is treated as not logged in, so a login window
                            // is requested instead of acting on the tip.
                            if (loginProxy.LoginArgs.lUid <= 0)
                            {
                                ReqLoginWnd cmd3 = new ReqLoginWnd();
                                CommImpl.Impl.PostMessage(cmd3);
                            }
                            else
                            {
                                MessageBus.CmdRoomMgr.BarrageTipNotice cmdTip = obj as MessageBus.CmdRoomMgr.BarrageTipNotice;
                                // The command parameter must be a BarrageTipNotice. Null or any
                                // other object is ignored, and a notice without an act callback
                                // does nothing.
                                if (cmdTip == null)
                                    return;
                                if (cmdTip.act != null)
                                    cmdTip.act(cmdTip);
                            }
                            #endregion
                        });
                }
                return _barrageCmd;
            }
        }
        #endregion
    }
}
