/*
 * Shows a progress window while a component loads before a mini game or applet is first opened.
 * The type string given to the constructor picks the wording when the window loads: "1" gives
 * applet text, anything else mini-game text. UpdateProgress shows an integer on the bar and as a
 * percentage. The window can be dragged from anywhere, and the close button just closes it.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;

namespace Zenterix.Advertise.WeChatGame.View
{
    /// <summary>
    /// WXSDKDownloadingWnd.xaml 的交互逻辑
    /// </summary>
    public partial class WXSDKDownloadingWnd : Window
    {
        public IntPtr hwndParent = System.IntPtr.Zero;
        private string wxType = "";

        public WXSDKDownloadingWnd(string sWxType)
        {
            wxType = sWxType;
            InitializeComponent();
            this.Loaded += WXSDKDownloadingWnd_Loaded;
        }

        void WXSDKDownloadingWnd_Loaded(object sender, RoutedEventArgs e)
        {
            LoadText.Text = "正在加载小游戏";
            LoadText2.Text = "首次打开小游戏需加载组件，加载完毕将为你";
            if (wxType == "1")
            {
                LoadText.Text = "正在加载小程序";
                LoadText2.Text = "首次打开小程序需加载组件，加载完毕将为你";
            }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);

                // Unlike the other windows here, there is no title-band check, so any left press
                // drags the window.
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    // 可以拖动
                    this.DragMove();
                    return;
                }
            }
            catch { }
        }

        /// <summary>
        /// 更新进度条
        /// </summary>
        /// <param name="nProgress"></param>
        public void UpdateProgress(int nProgress)
        {
            // The value is used as given, with no clamping; 42 shows as "42%".
            Progress.Value = nProgress;
            ProgressText.Text = string.Format("{0}%", nProgress);
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
