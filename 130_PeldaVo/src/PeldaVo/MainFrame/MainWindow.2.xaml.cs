/*
 * Runs the main window and its view model. The window subscribes to logout and host-exit events.
 * Those events and the close button all end in Close, whose Closing handler runs the exit callback
 * and then ends the process. MainWindowVM is the DataContext. It listens on a message bus for
 * enter-room, exit-room and layout-switch notices and turns them into the showType and inRoom
 * properties. Its constructor also calls Init on PushService and PluginServer, so building the
 * window is what starts them.
 */
using PeldaVo.Base.MsgBox;
using PeldaVo.Base.PubVideoModel;
using PeldaVo.Base.Utility;
using BelvaTra;
using BelvaTra.UI;
using PeldaVo.Base;
using BelvaTra.Report;
using BelvaTra.UI.Animation;
using BelvaTra.UI.Wnd;
using BelvaTra.MsgBus;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using PeldaVo.Base.Utility.RedotEvent;
using PeldaVo.MainFrame.Module.TitleBar;
using PeldaVo.Base.User;
using PeldaVo.Base.Data;
using PeldaVo.MainFrame.Tools;
using PeldaVo.Base.Protocal.SecPack;
using System.Windows.Threading;
using RenraVel.Kaihei.Model;
using PeldaVo.Base.Statistics;
using PeldaVo.Base.Protocal.Business;

namespace PeldaVo.MainFrame
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : SWWindow
    {
        /// <summary>
        /// Built once in the constructor and assigned to DataContext on the same line, so bindings
        /// and this field see one instance.
        /// </summary>
        private MainWindowVM mainWindowVM_ = null;

        public TitleBarLayout titleBarLayout_ = null;

        public MainWindow()
        {
            InitializeComponent();
            this.DataContext = this.mainWindowVM_ = new MainWindowVM(this);

            // Logout and host-process exit both lead to Close, and through MainWindow_Closing to
            // process exit.
            UserService.Instance.LogoutEvent += OnLogout;
            AppService.Instance.HostProcessExitEvent += OnHostProcessExit;
            this.Closing += MainWindow_Closing;
            this.Loaded += MainWindow_Loaded;
        }

        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // The null check stops a repeated Loaded event from adding a second title bar to
                // HeaderTitleBar.
                if(this.titleBarLayout_ == null)
                {
                    this.titleBarLayout_ = new TitleBarLayout();
                    base.HeaderTitleBar.Children.Add(this.titleBarLayout_);
                }
                // Runs after the title bar is attached; the empty catch hides a failure in either
                // step and the window stays up.
                AVManager.Instance.CreatePlayerExe();

            }
            catch
            {
            }
        }

        private void MainWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // The exit callback must run first, because Environment.Exit(0) ends the process
                // and nothing after it executes.
                FXService.Instance.ActAppExit?.Invoke();

                System.Environment.Exit(0);
            }
            catch
            {
            }
        }

        protected override void OnCloseButtonClicked()
        {
            try
            {
                // Only the owner is asked to confirm, and a false answer keeps the window open;
                // everyone else closes at once.
                if(UserService.Instance.myUserType == UserService.UserType.TYPE_OWNER)
                {//房主退出房间需要弹窗提示
                    MsgBoxOption msgBoxOption = new MsgBoxOption()
                    {
                        MsgText = "确定要退出房间？退出后所有人将无法上麦",
                        Act = (bool ret) =>
                        {
                            if (ret)
                                this.Close();
                        }
                    };
                    MessageBoxVM.Instance.ShowMsgBox(msgBoxOption);
                }
                else
                {
                    this.Close();
                }
                // The click report is sent whichever branch ran, regardless of the owner's answer.
                WelriTo.ReportEvent("usr/click/close-button/people", "");
            }
            catch (Exception e)
            {
            }

        }
        protected override void OnMinimizeButtonClicked()
        {
            this.WindowState = WindowState.Minimized; ;
        }

        private void OnLogout(object sender, EventArgs e)
        {
            try
            {
                // Close is queued through UI.Helper.InvokeOnUIAsync rather than called directly;
                // the inner try keeps a failing close from escaping the queued callback.
                UI.Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        this.Close();
                    }
                    catch
                    {
                    }
                });
            }
            catch
            {
            }
        }

        private void OnHostProcessExit(object sender, EventArgs e)
        {
            try
            {
                // Same path as OnLogout: the window closes, and MainWindow_Closing then ends the
                // process.
                UI.Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        this.Close();
                    }
                    catch
                    {
                    }
                });
            }
            catch
            {
            }

        }
    }

    /// <summary>
    /// Holds what the main frame shows: showType picks lobby or room and inRoom tracks membership;
    /// both are written by OnBuscRecvMsg.
    /// </summary>
    class MainWindowVM : ViewModelBase
    {
        public enum ShowType
        {
            LOBBY = 1,
            ROOM = 2
        }

        public ShowType showType
        {
            get => this.showType_;
            set
            {
                Set(nameof(showType), ref this.showType_, value);
            }
        }

        public bool inRoom
        {
            get => this.inRoom_;
            set
            {
                Set(nameof(inRoom), ref this.inRoom_, value);
            }
        }


        /// <summary>
        /// Starts at LOBBY, so the lobby shows until an enter-room or room-layout notice arrives.
        /// </summary>
        private ShowType showType_ = ShowType.LOBBY;
        private MsgBusImpl msgBusImpl_ = new MsgBusImpl();

        private bool inRoom_;

        internal MainWindowVM(MainWindow mainWindow)
        {
            try
            {
                // Only these three notice types are listed, and the handler is attached before
                // RegiserMsg is called.
                this.msgBusImpl_.vRegisters = new List<string>()
                {
                    typeof(EnterRoomNotice).ToString(),
                    typeof(ExitRoomNotice).ToString(),
                    typeof(SwitchMainLayout).ToString()
                };
                this.msgBusImpl_.InvokeBusRecv = OnBuscRecvMsg;
                this.msgBusImpl_.RegiserMsg();

                PushService.Instance.Init();
                PluginServer.Instance.Init();

            }
            catch
            {
            }

        }

        /// <summary>
        /// 业务消息回来的处理
        /// </summary>
        /// <param name="jce"></param>
        /// <param name="bus"></param>
        private void OnBuscRecvMsg(Wup.Jce.JceStruct jce, IMsgBus bus)
        {
            try
            {
                // Dispatch compares full type-name strings. EnterRoomNotice switches to ROOM and
                // sets inRoom, and ExitRoomNotice does the reverse; the converted entity is not
                // read in either case.
                if (jce.GetType().ToString() == typeof(EnterRoomNotice).ToString())
                {
                    var entity = Wup.WupHelper.JceToResp<EnterRoomNotice>(jce);
                    showType = ShowType.ROOM;
                    inRoom = true;
                }
                else if (jce.GetType().ToString() == typeof(ExitRoomNotice).ToString())
                {
                    var entity = Wup.WupHelper.JceToResp<ExitRoomNotice>(jce);
                    showType = ShowType.LOBBY;
                    inRoom = false;
                }
                else if(jce.GetType().ToString() == typeof(SwitchMainLayout).ToString())
                {
                    var entity = Wup.WupHelper.JceToResp<SwitchMainLayout>(jce);
                    // A layout switch changes only showType and leaves inRoom alone, so a room
                    // member can be shown the lobby and still count as in the room; an unlisted
                    // iLayoutType changes nothing.
                    switch (entity.iLayoutType)
                    {
                        case (int)SwitchMainLayout.LayoutType.LAYOUT_TYPE_LOBBY:
                            {
                                showType = ShowType.LOBBY;
                                break;
                            }
                        case (int)SwitchMainLayout.LayoutType.LAYOUT_TYPE_ROOM:
                            {
                                showType = ShowType.ROOM;
                                break;
                            }

                    }

                }
            }
            catch
            {
            }
        }

    }
}
