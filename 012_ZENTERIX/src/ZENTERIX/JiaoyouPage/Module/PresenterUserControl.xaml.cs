/*
 * A lazily created shared presenter panel that SetContainer moves between host grids like the
 * other panels. Its PK button turns the room id in the clicked button's Tag into an EnterWatch
 * message on the message bus. Once its host window loads, the panel hands that window's handle to
 * the view model for video and hides the main view's temporary video container.
 */
using BelvaTra;
using BelvaTra.MsgBus;
using BelvaTra.UI.Controls.Buttons;
using Zenterix.JiaoyouPage.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using Wup.Jce;

namespace Zenterix.JiaoyouPage.Module
{
    /// <summary>
    /// PresenterUserControl.xaml 的交互逻辑
    /// </summary>
    public partial class PresenterUserControl
    {
        #region 单实例
        static public PresenterUserControl Instance => lazyInstance.Value;
        private static readonly Lazy<PresenterUserControl> lazyInstance = new Lazy<PresenterUserControl>(() => new PresenterUserControl());
        #endregion
        public PresenterUserControl()
        {
            InitializeComponent();
        }

        public void SetContainer(Grid gr)
        {
            try
            {
                if (this.Parent != null && this.Parent != gr)
                {
                    (this.Parent as Grid)?.Children.Clear();
                }

                if (gr.Children.Count == 0) gr.Children.Add(this);
            }
            catch { }
        }

        private void Btn_GotoPkRoom_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                FXTextButton btn = sender as FXTextButton;
                if (btn != null)
                {
                    if (btn.Tag == null) { return; }

                    long lPk = 0;
                    // A Tag that does not parse leaves lPk at 0, and then nothing is sent. For
                    // example, Tag "12345" while the current room is 999 posts an enter request
                    // for 12345, but a Tag equal to the current room id sends nothing.
                    long.TryParse(btn.Tag.ToString(), out lPk);
                    if (lPk != 0 && lPk != JiaoyouVM.Instance.GetCurLPid())
                        BelvaTra.MsgBus.MsgService.PostMsg(new VelreNex.SolvoVo.EnterWatch()
                        {
                            bEnter = true,
                            lPid = lPk,
                            BusinessName = "交友PK"
                        });
                }
            }
            catch { }
        }

        private void AudienceHostWnd_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                IntPtr hwnd = this.AudienceHostWnd.Handle;
                JiaoyouVM.Instance.InitVideoWnd((int)hwnd);

                // 显示了大窗口
                if (JYMainView.Instance.tempVideoWndContainer.IsVisible)
                {
                    // The temporary container is hidden only if it was showing when this panel's
                    // window loaded.
                    JYMainView.Instance.tempVideoWndContainer.Visibility = Visibility.Collapsed;
                }
            }
            catch { }
        }
    }
}
