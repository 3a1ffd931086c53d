/*
 * Hosts the live view and hands its WinForms panel handle to AnchorViewModel at construction. It
 * then forwards window changes to the view model as Win32-style message codes. Moving the host
 * window or resizing the forms host sends WM_MOVE, and the host window's visibility sends the
 * custom panel shown or hidden code. Every handler swallows its exceptions.
 */
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Messaging;
using static Zenterix.MessageBus.CommImpl;
using Zenterix.AnchorFrame.ViewModel;

using System.Windows.Forms.Integration;
using System.Windows.Forms;
using Zenterix.MessageBus.CmdLog;
using System;
namespace Zenterix.AnchorFrame.Layout
{
    /// <summary>
    /// LiveLayout.xaml 的交互逻辑
    /// </summary>
    public partial class LiveLayout
    {
        #region  窗口消息

        /// <summary>
        /// 窗口移动消息
        /// </summary>
        public const int WM_MOVE = 0x0003;

        /// <summary>
        /// 窗口大小发生改变消息
        /// </summary>
        public const int WM_SIZE = 0x0005;

        /// <summary>
        /// 系统消息
        /// </summary>
        public const int WM_SYSCOMMAND = 0x0112;
        /// <summary>
        /// 右侧面板显示
        /// </summary> 
        public const int WM_PANEL_SHOWN = 0X0401;
        /// <summary>
        /// 右侧面板隐藏
        /// </summary>
        public const int WM_PANEL_HIDEN = 0X0402;
        #endregion
        public LiveLayout()
        {
            this.InitializeComponent();

            this.UseLayoutRounding = true;

            //添加hwnd
            AnchorViewModel.Instance().SetHwnd(QtClientPanel.Handle);
            // The handle is registered at once, but window events can only be hooked on Loaded,
            // once the parent Window can be found.
            this.Loaded += LiveLayout_Loaded;
        }

        private void LiveLayout_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // GetWindow returns null until the control sits in a window's visual tree, and in
                // that case no handlers are attached.
                Window window = Window.GetWindow(this);
                if (window != null)
                {
                    window.LocationChanged += (s, obj) =>
                    {
                        try
                        {
                            AnchorViewModel.Instance().NoticeWindowMsg(WM_MOVE);
                        }
                        catch (Exception ex)
                        {

                        }
                    };

                    window.IsVisibleChanged += (s, obj) =>
                    {
                        try
                        {
                            // NewValue is a boxed bool whose ToString is parsed back: true sends
                            // WM_PANEL_SHOWN and false sends WM_PANEL_HIDEN.
                            if (bool.Parse(obj.NewValue.ToString()))
                            {
                                AnchorViewModel.Instance().NoticeWindowMsg(WM_PANEL_SHOWN);
                            }
                            else
                            {
                                AnchorViewModel.Instance().NoticeWindowMsg(WM_PANEL_HIDEN);
                            }
                        }
                        catch (Exception ex)
                        {

                        }
                    };
                    
                }
            }
            catch (Exception ex)
            {

            }
        }
        
        /// <summary>
        /// A size change is reported as WM_MOVE, not WM_SIZE, so the view model gets the same
        /// notice for moves and resizes.
        /// </summary>
        private void QtFormsHost_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                AnchorViewModel.Instance().NoticeWindowMsg(WM_MOVE);
            }
            catch(Exception ex)
            {

            }
        }
    }
}
