/*
 * Shows the shared VideoView instance in a maximized window for full-screen playback. EnterFull
 * shows and maximizes this window, moves the view into mainLayout through ViewMgr, then links the
 * view to this window. ExitFull clears that link and hides the window, leaving it ready for reuse.
 */
using BelvaTra.Dispatcher;
using BelvaTra.Log;
using BelvaTra.UILibrary;
using BelvaTra.UILibrary.Helper;
using Zenterix.MsgBus;
using Zenterix.MsgBus.Model;
using Zenterix.MsgBus.UPBusiness;
using Zenterix.PlayerModel;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.WatchRoom
{
    /// <summary>
    /// FullWnd.xaml 的交互逻辑
    /// </summary>
    public partial class FullWnd : Window
    {
        public FullWnd()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 进入全屏。
        /// 按照原状态clone至FullWnd做显示
        /// </summary>
        internal void EnterFull()
        {            
            try
            {
                VideoView.ViewInstance.CheckBarrageOnVideoModelChanage();

                Show();
                WindowState = WindowState.Maximized;
                ViewMgr.GoInstanceView(mainLayout, VideoView.ViewInstance);
                              
                // MiniWnd passes true here for its own window, so this flag tells the view which
                // kind of host it is in.
                VideoView.ViewInstance.SetToolWindowWnd(this, false);
            }
            catch
            {

            }
        }

        /// <summary>
        /// 退出全屏
        /// 按照当前的状态clone至接受者
        /// </summary>
        internal void ExitFull()
        {
            try
            {
                VideoView.ViewInstance.CheckBarrageOnVideoModelChanage();
                // The view is unlinked before the window is hidden.
                VideoView.ViewInstance.SetToolWindowWnd(null, false);
                Hide();                
            }
            catch
            {
            }
        }
    }
}
