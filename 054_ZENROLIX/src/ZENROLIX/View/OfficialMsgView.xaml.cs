/*
 * An official-message list that installs IMVM.Instance.OfficialMsgScroll on Loaded. The callback
 * runs on the UI dispatcher: when the list has more than five items it selects the last one and
 * scrolls it into view, then it updates the layout.
 */
using System.Windows;
using ZENROLIX.ViewModel;

namespace ZENROLIX.View
{
    /// <summary>
    /// OfficialMsgView.xaml 的交互逻辑
    /// </summary>
    public partial class OfficialMsgView : System.Windows.Controls.UserControl
    {
        public OfficialMsgView()
        {
            InitializeComponent();


            this.Loaded += (s, e) =>
            {
                try
                {
                    // The callback is absent until this control first loads, and each later load
                    // replaces it.
                    IMVM.Instance.OfficialMsgScroll = () =>
                    {
                        try
                        {
                            Application.Current.Dispatcher.InvokeAsync(() =>
                            {
                                // For example, eight items selects index 7, while five items
                                // leaves both selection and scroll position untouched.
                                if (officialMsgView.Items.Count > 5)
                                {
                                    officialMsgView.SelectedIndex = officialMsgView.Items.Count - 1;
                                    officialMsgView.ScrollIntoView(officialMsgView.SelectedItem);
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

    }
}
