/*
 * Singleton view model for anchor mode: it holds the mode value (select, in, exit) that
 * AnchorMgrHelper's pipe handlers set, the layout used to show the start page again, and the login
 * state. Its constructor names the game-center pipe after the current process id and registers a
 * bus receiver. On logout the receiver stops the anchor, and on login it restarts it through the
 * layout when the anchor view is shown.
 */
using DaldeVio.TitleBar.Setting.ViewModel;
using DaldeVio.ToolUnity;
using BelvaTra;
using BelvaTra.Login;
using BelvaTra.MsgBus;
using BelvaTra.UI;
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Wup;
using Wup.Jce;

namespace DaldeVio.Anchor
{
    public class AnchorModeVM : BelvaTra.UI.ViewModelBase
    {
        public enum AnchorModeEnum
        {
            SelectAnchorMode = 0,
            InAnchorMode = 1,
            ExitAnchorMode = 2,
        }

        public static AnchorModeVM Instance
        {
            get
            {
                return _lazyInstance.Value;
            }
        }
        /// <summary>
        /// Built lazily with the parameterless constructor on the first Instance access, which is
        /// also when the bus receiver is registered.
        /// </summary>
        static Lazy<AnchorModeVM> _lazyInstance = new Lazy<AnchorModeVM>();
        /// <summary>
        /// Set once in the constructor, for example process id 4321 gives
        /// GameCenter_Anchor_Msg__4321; StartAnchor passes it to the child in StartArgs.
        /// </summary>
        public readonly string GameCenterPipeName;

        /// <summary>
        /// 整个layer 容器控件的引用
        /// </summary>
        public AnchorLayout m_layout
        {
            get;set;
        }
        private int _iAnchorMode = 0;
        public int iAnchorMode
        {
            get { return _iAnchorMode; }
            set
            {
                Set(nameof(iAnchorMode), ref _iAnchorMode, value);
            }
        }

        public Action actOldJiaoyouLiveModuleStart
        {
            get; set;
        }

        /// <summary>
        /// 整个AnchorModule 的初始化
        /// </summary>
        public AnchorModeVM() {
            try {
                GameCenterPipeName = string.Format($"GameCenter_Anchor_Msg__{Process.GetCurrentProcess().Id}");
                AnchorBusImpl.Instance.InvokeBusRecv = OnInvokeBusRecv;
                MsgService.Register(AnchorBusImpl.Instance);
            }
            catch { }
        }

        private bool _bIsLogin = false;
        public bool bIsLogin
        {
            get
            {
                return _bIsLogin;
            }
            set
            {
                Set(nameof(bIsLogin), ref _bIsLogin, value);
            }
        }
        public int m_iLivingState { get; set; }

        private bool _bShowAnchor = false;
        public bool bShowAnchor
        {
            get
            {
                return _bShowAnchor;
            }
            set
            {
                Set(nameof(bShowAnchor), ref _bShowAnchor, value);
            }
        }

        /// <summary>
        /// 再次打开 开播界面
        /// </summary>
        public void LoadAnchor()
        {
            // Resets to the selection state before the start page is shown again.
            iAnchorMode = (int)AnchorModeEnum.SelectAnchorMode;
            m_layout?.StartPage();
        }

        private void OnInvokeBusRecv(string uri, List<byte> data, IMsgBus sender = null, bool bcross = false, Dictionary<string, object> objMap = null)
        {
            try
            {
                // Only login state changes are handled; other URIs are ignored.
                if (uri == typeof(LoginStateChangeNotcie).ToString())
                {
                    LoginStateChangeNotcie msg = Wup.WupHelper.ByteToResp<LoginStateChangeNotcie>(data.ToArray());
                    bIsLogin = msg.bLogined == true;
                    // On logout StopAnchor queues an exit message, which is dropped if the pipe is
                    // not connected.
                    if (bIsLogin == false)
                    {
                        AnchorMgrHelper.Instance.StopAnchor();
                    }
                    else//recv login state
                    { 
                        if(bShowAnchor)
                        { //RESTART BECAUSE OF LOGIN CHANGE
                            // The restart runs on the UI thread: an active InAnchorMode is kept,
                            // and any other mode is reset to SelectAnchorMode before
                            // DoStartAnchor.
                            Helper.InvokeOnUIAsync(() =>//inner anchor state
                            {
                                try
                                {               
                                    if (iAnchorMode != (int)AnchorModeEnum.InAnchorMode) 
                                    {
                                        iAnchorMode = (int)AnchorModeEnum.SelectAnchorMode;
                                    }
                                    m_layout?.DoStartAnchor();
                                }
                                catch { }
                            });
                        }
                    }
                }
            }
            catch
            { }
        }
    }
}
