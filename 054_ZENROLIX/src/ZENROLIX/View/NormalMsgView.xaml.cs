/*
 * A chat message list with an input box. On Loaded it installs IMVM.Instance.NormalMsgScroll, a
 * callback that runs on the UI dispatcher. When the list holds more than five items, the callback
 * selects the last item, scrolls it into view and then updates the layout. Two handlers hide tip
 * banners by clearing view-model flags, and Enter in the input box sends its text through
 * ReqSendMsg.
 */
using System.Windows;
using System.Windows.Input;
using ZENROLIX.ViewModel;

namespace ZENROLIX.View
{
    /// <summary>
    /// NormalMsgView.xaml 的交互逻辑
    /// </summary>
    public partial class NormalMsgView : System.Windows.Controls.UserControl
    {
        public NormalMsgView()
        {
            InitializeComponent();

            this.Loaded += (s, e) =>
            {
                try
                {
                    // The callback stays unset until this control first loads, and each later load
                    // replaces it.
                    IMVM.Instance.NormalMsgScroll = () =>
                    {
                        try
                        {
                            Application.Current.Dispatcher.InvokeAsync(() =>
                            {
                                // With five or fewer items nothing is selected or scrolled. With
                                // six items, index 5 is selected and becomes the SelectedItem that
                                // ScrollIntoView brings into view.
                                if (normalMsgView.Items.Count > 5)
                                {
                                    normalMsgView.SelectedIndex = normalMsgView.Items.Count - 1;
                                    normalMsgView.ScrollIntoView(normalMsgView.SelectedItem);
                                }
                                this.UpdateLayout();
                            });
                        }
                        catch { }
                    };
                }
                catch
                {

                }
            };

            //SnapsToDevicePixels 元素是否采用最适于显示的矢量呈现措施。 
            //UseLayoutRounding 渲染时是否使控件边界与设备像素对齐

            this.UseLayoutRounding = true;
        }

        private void CloseBlacklistTips(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only bBlacklistTips is cleared; the banned flag is left alone.
                IMVM.Instance.bBlacklistTips = false;
            }
            catch
            {
            }
        }

        private void CloseBannedTips(object sender, RoutedEventArgs e)
        {
            try
            {
                IMVM.Instance.bBannedTips = false;
            }
            catch
            {
            }
        }

        private void KeyDown_Send(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                // Sends on Enter whatever the text is, including empty text; tbInput is not
                // cleared here.
                IMVM.Instance.ReqSendMsg(tbInput.Text, null, true);
            }
        }
    }
}
