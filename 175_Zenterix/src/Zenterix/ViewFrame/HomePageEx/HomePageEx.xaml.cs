/*
 * Code-behind for the home page user control, tying its lifecycle and mouse events to the shared
 * view model singleton. Each Load marks the model loaded, runs one-time setup guarded by an
 * instance flag, re-lays out the first screen and posts a report event. A static counter posts one
 * extra message only while it is still zero. Unload clears the loaded flag and pauses a live
 * stream, and under auto-start the load-finished notice comes from the first visibility change
 * instead of from Load.
 */
using Zenterix.Embed.JiaoYouModuleEntry;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdWin;
using Zenterix.ViewFrame.HomePageEx.Data;
using Zenterix.ViewFrame.HomePageEx.UI;
using Zenterix.ViewFrame.HomePageEx.ViewModel;
using System;
using System.Media;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Zenterix.ViewFrame.HomePageEx
{
    /// <summary>
    /// HomePageEx.xaml 的交互逻辑
    /// </summary>
    public partial class HomePageEx : UserControl
    {
        /// <summary>
        /// Comes from Instance(), so every HomePageEx shares one view model and its state.
        /// </summary>
        ViewModel.HomePageExViewModel vm;

        private bool IsInited = false;//是否已初始化过（每次进入首页都会Load）
        private static int LoadTimes=0;//加载次数（Static每次重启连接后都置0，用于标记是否重启或重连）

        public HomePageEx()
        {
            // DataContext is assigned before InitializeComponent so XAML bindings resolve against
            // the model as they are built.
            vm = ViewModel.HomePageExViewModel.Instance();
            DataContext = vm;
            InitializeComponent();
            UseLayoutRounding = true;

            try
            {
                this.Loaded += HomePageEx_Loaded;
                this.Unloaded += HomePageEx_Unloaded;
                // On low-resolution screens tag items may shrink to a minimum width of 75.
                if (MsgBus.CenterInfo.Instance().bIsLowResolutionScreen && vm != null)
                {
                    vm.kTagItemMinWidth = 75;
                }
            }
            catch (Exception) { }
        }
        private void HomePageEx_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (vm != null)
                {
                    vm.bLoaded = false;
                    if (vm.IsLiving)
                    {
                        // The toggle command runs only while the play button is hidden, so leaving
                        // the page does not flip an already paused stream back to playing.
                        if (vm.bPlayBtnVisible==false)
                            vm.PlayAndPauseStreamCmd.Execute(null);
                    }
                }
            }
            catch (Exception) { }
        }

        private void HomePageEx_Loaded(object sender, RoutedEventArgs e)
        {
           
            try
            {
                //加载完毕后变量能用
                vm.bLoaded = true;

                // Loaded fires on every entry to the page; this guard keeps the LocationChanged
                // handler and the initial list fetch from running more than once per instance.
                if (!IsInited)
                {
                    //设定状态弹出窗Owner
                    Window w = Window.GetWindow(this);
                    first_screen_layout.videoToolWindow.Owner = w;
                    //窗口位置变化
                    w.LocationChanged += W_LocationChanged;
                    //已初始化过
                    IsInited = true;

                    //加载完毕消息
                    if(!vm.bIsAutoStart)
                    CommImpl.Impl.PostMessage(new HomePageLoadFinshNotice());

                    if (HomePageSetting.Instance().bPlayVideoOnStartUp)
                    {
                        first_screen_layout.videoToolWindow.TbCloseAutoPlayTip.Text
                            = "主播打盹了下，重点列表试试";
                    }
                    //由于VM Instance后 不加载直播数据，所以只能到View里面加载。
                    vm.FetchLiveGameListByTagType();

                }
                //强制重新布局
                first_screen_layout.ArrangeCtrl();

                // Posted on every load, not just the first.
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdReport.ReportEvent()
                {
                    sEventKey = "Show/Audience/HomePage_New"
                });

                // Static, so shared by all instances: the first load sets it to 1 and later loads
                // skip the message while it stays nonzero.
                if (LoadTimes==0)
                {
                    //重载counter只是针对应用程序重启登录成功
                    LoadTimes = 1;
                    HomePageLoadedInMiniStart msg = new HomePageLoadedInMiniStart();
                    CommImpl.Impl.PostMessage(msg);
                }
                
            }
            catch (System.Exception ex)
            {

            }
        }

        /// <summary>
        /// Re-lays out on every move of the host window, keeping the owned video tool window placed
        /// with the layout.
        /// </summary>
        private void W_LocationChanged(object sender, EventArgs e)
        {

            try
            {
                first_screen_layout.ArrangeCtrl();
            }
            catch (System.Exception ex)
            {

            }

        }
        /// <summary>
        /// Hovering the background shows the switch-live button; MouseLeave hides it again.
        /// </summary>
        private void FirstLayoutBg_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                if (vm != null)
                {
                    vm.bSwitchLiveBtnVisible = true;
                }
            }
            catch { }
        }

        private void FirstLayoutBg_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                if (vm != null)
                {
                    vm.bSwitchLiveBtnVisible = false;
                }
            }
            catch { }
        }
        private bool bIsFirstShow=true;
        private void Page_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // Acts only on the first change to visible with auto-start on; bIsFirstShow then
                // blocks repeats.
                if (bIsFirstShow && vm.bIsAutoStart == true && (bool)e.NewValue==true)
                {
                    bIsFirstShow = false;
                    //其他Page加载完毕消息
                    CommImpl.Impl.PostMessage(new HomePageLoadFinshNotice());
                }
            }
            catch 
            {
                
            }
        }
    }
}
