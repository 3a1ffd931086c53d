/*
 * Code-behind for the main window. It installs its view model as DataContext and, on the first
 * load, adds the title bar and starts the player process. Logout and host-process exit both close
 * the window on the UI thread, and closing runs the app exit action and then ends the process.
 */
using PeldaVo.Base;
using PeldaVo.Base.User;
using PeldaVo.Base.Utility;
using PeldaVo.MainFrame.Module.TitleBar;
using BelvaTra;
using BelvaTra.Report;
using BelvaTra.UI;
using BelvaTra.UI.Wnd;
using System;
using System.ComponentModel;
using System.Windows;

namespace PeldaVo.MainFrame
{
    public partial class MainWindow : SWWindow
    {
        private MainWindowVM mainWindowVM_;

        public TitleBarLayout titleBarLayout_;

        public MainWindow()
        {
            InitializeComponent();

            // The view model receives the window and registers its message-bus handlers in its own
            // constructor.
            DataContext = mainWindowVM_ = new MainWindowVM(this);

            UserService.Instance.LogoutEvent += OnLogout;
            AppService.Instance.HostProcessExitEvent += OnHostProcessExit;

            Closing += MainWindow_Closing;
            Loaded += MainWindow_Loaded;
        }

        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // The guard keeps a repeated Loaded event from adding a second title bar.
                if (titleBarLayout_ == null)
                {
                    titleBarLayout_ = new TitleBarLayout();
                    HeaderTitleBar.Children.Add(titleBarLayout_);
                }

                // If a player is already running, this call does nothing.
                AVManager.Instance.CreatePlayerExe();
            }
            catch
            {
            }
        }

        private void MainWindow_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                FXService.Instance.ActAppExit?.Invoke();

                // Ends the whole process with code 0, so nothing that would run after this handler
                // happens, and the close is never cancelled.
                Environment.Exit(0);
            }
            catch
            {
                //mute
            }
        }

        protected override void OnCloseButtonClicked()
        {
            try
            {
                //用户在房间里，退出确认框
                if (UserService.Instance.myUserType == UserService.UserType.president)
                {
                    // For the president user type the window closes only when the confirmation
                    // callback gets true; every other user closes at once.
                    var msgOption = new MsgBoxOption
                    {
                        MsgText = "确定要退出房间？退出后所有人将无法上麦",
                        Act = ret =>
                        {
                            if (ret)
                            {
                                //确定退出
                                Close();
                            }
                        },
                    };

                    MessageBoxVM.Instance.ShowMsgBox(msgOption);
                }
                else
                {
                    Close();
                }

                // Reported on every click, whatever answer the dialog gets.
                WelriTo.ReportEvent("usr/click/close-button/people", "");
            }
            catch
            {
                //mute
            }
        }

        protected override void OnMinimizeButtonClicked()
        {
            WindowState = WindowState.Minimized;
        }

        private void OnLogout(object sender, EventArgs e)
        {
            try
            {
                // These events may arrive off the UI thread, so Close is posted to it;
                // OnHostProcessExit does the same.
                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        Close();
                    }
                    catch
                    {
                        //mute
                    }
                });
            }
            catch
            {
                //mute
            }
        }

        private void OnHostProcessExit(object sender, EventArgs e)
        {
            try
            {
                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        Close();
                    }
                    catch
                    {
                        //mute
                    }
                });
            }
            catch
            {
                //mute
            }
        }
    }
}
