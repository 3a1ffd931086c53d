/*
 * Hosts a Windows Forms panel inside a WPF control. The constructor gives that panel's native
 * handle to the AnchorViewModel singleton, so the engine has a parent window for its embedded
 * panel. On the first Loaded event where a window is found, handlers are attached to it. They
 * forward the window's moves and visibility changes to the view model as Windows message codes.
 * Size changes of the host are forwarded the same way, and every handler swallows exceptions.
 */
using System;
using Zenterix.AnchorModel.ViewModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;

namespace Zenterix.AnchorModel.Layout
{
    /// <summary>
    /// LiveLayout.xaml 的交互逻辑
    /// </summary>
    public partial class LiveLayout : UserControl
    {
        public const Int32 WM_MOVE = 0x03;

        public const Int32 WM_SIZE = 0x05;

        public const Int32 WM_SYSCOMMAND = 0x0112;

        /// <summary>
        /// Custom codes are built on WM_USER (0x0400), so shown is 0x0401 and hidden is 0x0402.
        /// </summary>
        public const Int32 WM_PANEL_SHOWN = 0x0400 + 1;

        public const Int32 WM_PANEL_HIDEN = 0x0400 + 2;

        private bool bInit = false;

        public LiveLayout()
        {
            InitializeComponent();

            AnchorViewModel.Instance.SetEngineParentHwnd(this.QtClientPanel.Handle);
        
            this.Loaded += LiveLayout_Loaded;
        }

        private void LiveLayout_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Loaded can fire again when the control re-enters the visual tree, and this flag
                // keeps the window handlers from being attached twice.
                if (this.bInit)
                {
                    return;
                }

                // 窗口移动时，及时通知主引擎内嵌区域的位置变化，触发主引擎移动内嵌面板位置
                Window window = Window.GetWindow(this);
                // GetWindow returns null while the control is not yet inside a window. In that
                // case bInit stays false, so a later Loaded tries again.
                if (window != null)
                {
                    window.LocationChanged += (s, obj) =>
                    {
                        try
                        {
                            AnchorViewModel.Instance.NoticeWindowMsg(WM_MOVE);
                        }
                        catch { }
                    };

                    window.IsVisibleChanged += (s, obj) =>
                    {
                        try
                        {
                            // NewValue is a boxed bool that is parsed from its text, so "True"
                            // sends WM_PANEL_SHOWN and "False" sends WM_PANEL_HIDEN.
                            if (Boolean.Parse(obj.NewValue.ToString()))
                            {
                                AnchorViewModel.Instance.NoticeWindowMsg(WM_PANEL_SHOWN);
                            }
                            else
                            {
                                AnchorViewModel.Instance.NoticeWindowMsg(WM_PANEL_HIDEN);
                            }
                        }
                        catch { }
                    };

                    this.bInit = true;
                }
            }
            catch { }
        }

        /// <summary>
        /// A resize of the host is reported with the same WM_MOVE code as a window move.
        /// </summary>
        private void QtFormsHost_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                AnchorViewModel.Instance.NoticeWindowMsg(WM_MOVE);
            }
            catch { }
        }
    }
}
